/*
 * Drives one square sprite through a state that outside code sets on the public state field. In
 * SCALE_UP the sprite flashes white and red, grows every frame and moves to BOMB once the
 * LevelTimer is no longer waiting for the bomb. In BOMB it only hides the sprite, and PREPARING
 * does nothing.
 */
using UnityEngine;

public class SquareManager : MonoBehaviour
{
	Vector3 squarePos;
	Vector3 size;
	private SpriteRenderer spriteRenderer;
	private enum eOBJ_COLOR_STATE{
		WHITE,
		RED
	}
	eOBJ_COLOR_STATE colorState;
	public enum eOBJ_STATE{
		PREPARING,
		SCALE_UP,
		BOMB
	}
	public eOBJ_STATE state;

	/// <summary>
	/// This timer grows in every state, so the first color swap after entering SCALE_UP can happen
	/// at once.
	/// </summary>
	private float changeColorTimer;
	private LevelTimer timer;

	// Start is called before the first frame update
	void Start()
	{
		squarePos = transform.position;
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		timer = GameObject.Find("TimerHolder").GetComponent<LevelTimer>();
		// Only x and y are kept and z is forced to 0, because later scale writes always set z to
		// 0.
		size = new Vector3(transform.localScale.x, transform.localScale.y, 0.0f);
	}

	/// <summary>
	/// Returns the position cached in Start, so later movement of the transform does not show here.
	/// </summary>
	public Vector3 GetObjPos()
	{
		return squarePos;
	}


	// Update is called once per frame
	void Update()
	{
		changeColorTimer += Time.deltaTime;
		switch (state)
		{
			case SquareManager.eOBJ_STATE.SCALE_UP:
				switch (colorState)
				{
					case SquareManager.eOBJ_COLOR_STATE.WHITE:
						spriteRenderer.color = Color.white;
						// The sprite swaps between white and red once more than 0.1 seconds have
						// passed.
						if (changeColorTimer > 0.1f)
						{
							changeColorTimer = 0;
							colorState = SquareManager.eOBJ_COLOR_STATE.RED;
						}
						break;
					case SquareManager.eOBJ_COLOR_STATE.RED:
						spriteRenderer.color = Color.red;
						if (changeColorTimer > 0.1f)
						{
							changeColorTimer = 0;
							colorState = SquareManager.eOBJ_COLOR_STATE.WHITE;
						}
						break;
				}
				// The sprite grows by 0.01 per frame, so growth depends on frame rate: about 0.6
				// units per second at 60 fps.
				size.x += 0.01f;
				size.y += 0.01f;
				this.transform.localScale = new Vector3(size.x, size.y, 0.0f);
				if(!timer.waitingForBomb())
				{
					state = SquareManager.eOBJ_STATE.BOMB;
				}
				break;
			// BOMB has no exit, so the sprite stays hidden from then on.
			case SquareManager.eOBJ_STATE.BOMB:
				spriteRenderer.enabled = false;
				break;
		}
	}

}
