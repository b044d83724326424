/*
 * Scrolls the renderer's main texture horizontally with elapsed time, taking the offset modulo 1.
 */
using UnityEngine;

public class BackgroundScroll : MonoBehaviour {
		
		private float offsetY;
		public float velocidad = 0.1f;
		private int dir = 1;
		
		void FixedUpdate () {
		}
		
		void Update () {
			// At velocidad 0.1 and 25 s, 2.5 % 1 gives an x offset of 0.5. offsetY is never
			// assigned, so it stays 0.
			GetComponent<Renderer>().material.mainTextureOffset = new Vector2 ((Time.time * velocidad * dir) % 1, offsetY);
		}
}
