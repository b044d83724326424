/*
 * Runs the player character: each physics step moves it right at a speed scaled by
 * Global._GameSpeed, updates the ground state for the Animator, and ends the game when it falls
 * below y -2.9. Each frame, clicks or new touches set an upward speed of 12, with one extra jump
 * allowed in the air.
 */
using UnityEngine;

public class PoliticoController : MonoBehaviour {

	public float fuerzaSalto = 12;
	public float maxFuerzaSalto = 400;

	public Rigidbody2D rb2d;
	private Animator anim;

	private bool enPiso;

	public Transform groundCheck;
	public LayerMask whatIsGround;

	private float groundRadios = 0.2f;

	private bool dobleSalto;

	public AudioClip fxSaltar;

	int salto;

    private float TouchTime;

	void Start(){
		// Objects on layer 8 stop colliding with one another.
		Physics2D.IgnoreLayerCollision(8, 8);
	}

	// Use this for initialization
	void Awake () {

		rb2d = GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();
		anim.Play(Global.Skin);
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if (this.rb2d.transform.position.y < -2.9){
			Global.GameOver();
			Destroy (gameObject);
		}

		// At this point enPiso still holds the last step's value; landing re-arms the double jump
		// and resumes the animation.
		if (enPiso == true){
			dobleSalto = false;
			anim.speed = 1f;
		} else {
			anim.speed = 0f;
		}

		enPiso = Physics2D.OverlapCircle(groundCheck.position, groundRadios, whatIsGround);
		anim.SetBool("Piso", enPiso);
		anim.SetFloat("vVelocidad", rb2d.velocity.y);

		float velocidad = 0.25f;

		anim.SetFloat("Velocidad", Mathf.Abs(velocidad));

	 	rb2d.velocity = new Vector2 (velocidad * (Time.deltaTime * Global._GameSpeed), GetComponent<Rigidbody2D>().velocity.y);
	}

	void SaltarTrigger(){

		if (enPiso == true || (dobleSalto == false)){
			if (Input.GetMouseButtonDown(0)){
				SaltarAction();
			}
		}

		int i = 0;

		// Touch jumps set the velocity directly, without the sound that SaltarAction plays for
		// mouse clicks.
		while (i < Input.touchCount) {
			switch(Input.touches[i].phase){
				case TouchPhase.Began:

					if (enPiso == true || (dobleSalto == false)){
						rb2d.velocity = new Vector2(rb2d.velocity.x, 12);

						if (!dobleSalto && !enPiso){
							dobleSalto = true;
						}
					}
				break;
			}
			 ++i;
		}

	}

	void SaltarAction(){

		if (Global.enable_music == true){
			AudioSource.PlayClipAtPoint(fxSaltar, rb2d.position, 0.2f);
		}

		rb2d.velocity = new Vector2(rb2d.velocity.x, 12);

		if (!dobleSalto && !enPiso){
			dobleSalto = true;
		}
	}

	void Update(){
		SaltarTrigger();
	}
}
