// Stand-in for the game's web server (call.php), on 127.0.0.1 at the port given: `?p1=N&p2=SKIN` adds N
// votes to SKIN; `?getScores` answers the totals as "Scioli,Macri,Massa". Votes live in memory.
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public static class CallServer {
	static readonly Dictionary<string, int> votes = new() { ["Scioli"] = 0, ["Macri"] = 0, ["Massa"] = 0 };

	public static void Main(string[] args) => Start(int.Parse(args[0])).Wait();

	public static Task Start(int port) {
		var listener = new HttpListener();
		listener.Prefixes.Add($"http://127.0.0.1:{port}/");
		listener.Start();
		return Task.Run(() => { while (true) Answer(listener.GetContext()); });
	}

	static void Answer(HttpListenerContext context) {
		var query = context.Request.QueryString;
		string answer = "";
		if (int.TryParse(query["p1"], out int n)) votes[query["p2"]] = votes.GetValueOrDefault(query["p2"]) + n;
		else if (context.Request.Url.Query == "?getScores") answer = $"{votes["Scioli"]},{votes["Macri"]},{votes["Massa"]}";
		var bytes = Encoding.UTF8.GetBytes(answer);
		context.Response.OutputStream.Write(bytes);
		context.Response.Close();
	}
}
