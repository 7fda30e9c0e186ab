/*
 * Slides a UI panel along one axis by shifting all four RectTransform offsets by the same amount,
 * so the panel keeps its size while it moves. OpenTransition or CloseTransition picks a direction,
 * sets the travel distance from the canvas size and arms a 0.8 second countdown. Update then eases
 * the offsets along a cubic curve each frame and, when the countdown ends, marks the panel open or
 * parks it with SetAside. SetAside and SetOpen jump to those end states without animating.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransitionLRTB : MonoBehaviour
{

	bool menuIsReady = false;
	bool menuIsTransitioning = false;

	/// <summary>
	/// These per-edge multipliers are -1, 0 or 1, chosen by GetDirection and scaled by the current
	/// distance in SetRectDistance.
	/// </summary>
	int rectMoveLeft;
	int rectMoveRight;
	int rectMoveTop;
	int rectMoveBottom;

	bool horizontalTransition;

	float horizontalDistanceTraveled;
	float verticalDistanceTraveled;

	float transitionTime;
	float timeCountdown;

	float distance;
	int transitionDirection;
	float distanceToTravel;

	bool menuIsOpening = false;
	bool menuIsOpen = false;

	RectTransform rect;


	public void SetStartLocation()
	{
		this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
	}


	/// <summary>
	/// Each frame, t = timeCountdown / transitionTime falls from 1 to 0. Distance is
	/// distanceToTravel times t cubed when opening, or distanceToTravel minus that when closing.
	/// Example: with 500 to travel at the halfway point, t cubed is 0.125, so an opening panel is
	/// 62.5 from its place and a closing one has moved 437.5.
	/// </summary>
	void Update()
	{
		if (!menuIsReady)
		{

			if (menuIsTransitioning)
			{
				timeCountdown -= Time.deltaTime;
				// Clamping to zero makes the last frame use t = 0, so opening ends at offset zero
				// and closing at the full distance.
				if (timeCountdown < 0f)
				{
					timeCountdown = 0f;
					menuIsTransitioning = false;
				}

				if (menuIsOpening)
				{
					distance = (timeCountdown / transitionTime) * (distanceToTravel * (timeCountdown / transitionTime) * (timeCountdown / transitionTime));
				}
				else
				{
					distance = distanceToTravel - (timeCountdown / transitionTime) * (distanceToTravel * (timeCountdown / transitionTime) * (timeCountdown / transitionTime));
				}

				SetRectDistance(rect, rectMoveLeft, rectMoveRight, rectMoveTop, rectMoveBottom, distance);

				if (!menuIsTransitioning)
				{
					if (menuIsOpening)
					{
						menuIsOpen = true;
						menuIsReady = true;
					}
					else
					{
						// Direction -2 falls into GetDirection's default case, which zeroes every
						// multiplier, and it also skips SetAside. The panel stays where it is, and
						// the next Update sets menuIsReady through the else branch.
						if (transitionDirection != -2)
						{
							SetAside();
						}

					}
				}

			}
			else
			{
				menuIsReady = true;
			}

		}

	}

	/// <summary>
	/// from_direction is the side the panel arrives from: 1 right, 3 left, 0 top and 2 bottom.
	/// fractionofscreen scales the canvas width for horizontal directions and the height otherwise,
	/// so 0.5 on a 1000-wide canvas travels 500.
	/// </summary>
	public void OpenTransition(int from_direction, float fractionofscreen)
	{
		transitionDirection = from_direction;
		menuIsTransitioning = true;
		menuIsOpening = true;
		menuIsOpen = false;
		menuIsReady = false;

		transitionTime = 0.8f;
		timeCountdown = 0.8f;

		GetDirection(from_direction);

		if (horizontalTransition)
		{

			distance = 0f;
			distanceToTravel = GlobalInfo.canvasWidth * fractionofscreen;

		}
		else
		{
			distance = 0f;

			distanceToTravel = GlobalInfo.canvasHeight * fractionofscreen;
		}


		GetRect();

		SetRectDistance(rect, rectMoveLeft, rectMoveRight, rectMoveTop, rectMoveBottom, distance);

	}


	/// <summary>
	/// The panel moves from its resting place out toward to_direction by distanceToTravel and is
	/// then set aside, unless to_direction is -2.
	/// </summary>
	public void CloseTransition(int to_direction, float fractionofscreen)
	{
		transitionDirection = to_direction;

		menuIsTransitioning = true;
		menuIsOpening = false;
		menuIsReady = false;
		menuIsOpen = false;

		transitionTime = 0.8f;
		timeCountdown = 0.8f;

		GetDirection(to_direction);

		if (horizontalTransition)
		{
			distance = GlobalInfo.canvasWidth * fractionofscreen;

			distanceToTravel = GlobalInfo.canvasWidth * fractionofscreen;
		}
		else
		{
			distance = GlobalInfo.canvasHeight * fractionofscreen;

			distanceToTravel = GlobalInfo.canvasHeight * fractionofscreen;
		}

		GetRect();

		SetRectDistance(rect, rectMoveLeft, rectMoveRight, rectMoveTop, rectMoveBottom, distance);

	}

	/// <summary>
	/// Caches the RectTransform on first use, so every public entry point can run first.
	/// </summary>
	public void GetRect()
	{
		if (rect == null)
		{
			rect = this.gameObject.GetComponent<RectTransform>();
		}
	}

	/// <summary>
	/// Moves both horizontal offsets to -1000, shifting the panel 1000 units left while keeping its
	/// width.
	/// </summary>
	public void SetAside()
	{
		menuIsTransitioning = false;
		menuIsOpening = false;
		menuIsReady = true;
		menuIsOpen = false;


		GetRect();

		SetRectDistance(rect, -1, 1, 0f, 0f, 1000f);

	}

	public void SetOpen()
	{
		menuIsTransitioning = false;
		menuIsOpening = false;
		menuIsReady = true;
		menuIsOpen = true;


		GetRect();

		SetRectDistance(rect, 0, 0, 0f, 0f, 0f);
	}


	/// <summary>
	/// offsetMin takes left and bottom as given, while offsetMax takes the negated right and top.
	/// With left 1 and right -1, both horizontal edges move by +distance and the panel slides right
	/// without resizing.
	/// </summary>
	public void SetRectDistance(RectTransform trs, float left, float right, float top, float bottom, float distance)
	{
		trs.offsetMin = new Vector2(left * distance, bottom * distance);
		trs.offsetMax = new Vector2(-right * distance, -top * distance);
	}
	/// <summary>
	/// Uses the same sign convention with absolute insets, where positive right and top pull those
	/// edges inward. AdjustRect adds these amounts to the current offsets instead of replacing
	/// them.
	/// </summary>
	public void SetRect(RectTransform trs, float left, float right, float top, float bottom)
	{
		trs.offsetMin = new Vector2(left, bottom);
		trs.offsetMax = new Vector2(-right, -top);
	}

	public void AdjustRect(RectTransform trs, float left, float right, float top, float bottom)
	{
		trs.offsetMin += new Vector2(left, bottom);
		trs.offsetMax += new Vector2(-right, -top);
	}


	/// <summary>
	/// The default case leaves horizontalTransition unchanged, so an unknown direction still
	/// measures distance along the last chosen axis.
	/// </summary>
	void GetDirection(int direction)
	{
		switch (direction)
		{
			case 0:
				rectMoveLeft = 0;
				rectMoveRight = 0;
				rectMoveTop = -1;
				rectMoveBottom = 1;
				horizontalTransition = false;
				break;
			case 1:
				rectMoveLeft = 1;
				rectMoveRight = -1;
				rectMoveTop = 0;
				rectMoveBottom = 0;
				horizontalTransition = true;
				break;
			case 2:
				rectMoveLeft = 0;
				rectMoveRight = 0;
				rectMoveTop = 1;
				rectMoveBottom = -1;
				horizontalTransition = false;
				break;
			case 3:
				rectMoveLeft = -1;
				rectMoveRight = 1;
				rectMoveTop = 0;
				rectMoveBottom = 0;
				horizontalTransition = true;
				break;
			default:
				rectMoveLeft = 0;
				rectMoveRight = 0;
				rectMoveTop = 0;
				rectMoveBottom = 0;
				break;
		}
	}

	public bool GetMenuIsReady()
	{
		return menuIsReady;
	}

	public bool GetMenuIsOpen()
	{
		return menuIsOpen;
	}

	public bool GetMenuIsTransitioning()
	{
		return menuIsTransitioning;
	}
}
