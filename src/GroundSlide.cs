/*
 * Scrolls this object leftwards while the game is not over, at defaultSpeeds[3] from References.
 * Once it passes gap, it snaps back to the position recorded in Awake.
 */
using UnityEngine;

public class GroundSlide : MonoBehaviour {
	
	public float speed;
	public float gap = -3.15f;
	float startX,startY;
	
	
	public void initSpeed(float sp1)
	{
		speed  = sp1;
	}
	void Awake () {
		startX = transform.localPosition.x;
		startY = transform.localPosition.y;
	}
	
	// Use this for initialization
	void Start () {
		
		speed = References.Instance.defaultSpeeds[3];
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameOver.gameOver)
		{
			transform.localPosition -= new Vector3(speed/1.5f*Time.deltaTime,0f,0f);
			// With the default gap of -3.15, the object returns to its Awake position as soon as x
			// reaches -3.15 or less.
			if(transform.localPosition.x<=gap)transform.localPosition = new Vector3(startX,startY,0f);
		}
		
	}
}
