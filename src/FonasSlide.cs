/*
 * Scrolls three background layers, children 0 to 2, leftwards at separate speeds while
 * GameOver.gameOver is false. Each layer snaps back to its local origin once it passes gap. Start
 * loads the speeds from References.defaultSpeeds[0..2].
 */
using UnityEngine;

public class FonasSlide : MonoBehaviour {

	float speed1;
	float speed2;
	float speed3;
	public float gap = -6.37f;
	float startX,startY;


	/// <summary>
	/// Start also assigns the speeds, so values passed here before Start are overwritten.
	/// </summary>
	public void initSpeed(float sp1, float sp2,float sp3)
	{
		speed1  = sp1;
		speed2  = sp2;
		speed3  = sp3;
	}
	void Awake () {
		startX = transform.localPosition.x;
		startY = transform.localPosition.y;
	}

	// Use this for initialization
	void Start () {

		speed1 = References.Instance.defaultSpeeds[0];
		speed2 = References.Instance.defaultSpeeds[1];
		speed3 = References.Instance.defaultSpeeds[2];
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameOver.gameOver)
		{
			// Speed is divided by 1.5 and scaled by deltaTime. For example, speed 3 moves 2 units
			// per second, and at the default gap of -6.37 a layer wraps about every 3.2 seconds.
			transform.GetChild(0).localPosition -= new Vector3(speed1/1.5f*Time.deltaTime,0f,0f);
			// Requires at least three children. The snap goes to (0,0,0), not to a saved start
			// position.
			if(transform.GetChild(0).localPosition.x<=gap)transform.GetChild(0).localPosition = new Vector3(0f,0f,0f);

			transform.GetChild(1).localPosition -= new Vector3(speed2/1.5f*Time.deltaTime,0f,0f);
			if(transform.GetChild(1).localPosition.x<=gap)transform.GetChild(1).localPosition = new Vector3(0f,0f,0f);

			transform.GetChild(2).localPosition -= new Vector3(speed3/1.5f*Time.deltaTime,0f,0f);
			if(transform.GetChild(2).localPosition.x<=gap)transform.GetChild(2).localPosition = new Vector3(0f,0f,0f);
		}
	
	}
}
