/*
 * Animates a UI panel by moving its world position away from a stored start point along one axis,
 * using the same 0.8 second cubic easing as TransitionLRTB. SetStartLocation must run first: it
 * caches the RectTransform and records the resting position. OpenTransition and CloseTransition
 * pass that cached reference straight to SetPanelDistance, which throws if it is still null.
 * Update advances the countdown while menuIsTransitioning is set and, at the end, marks the panel
 * open or moves it to a fixed point through SetAside.
 */
using UnityEngine;
using UnityEngine.UI;

//Attaches menu transition abilities to panels for transitioning during menu changes
public class TransitionXY : MonoBehaviour
{
    bool menuIsReady = false;
    bool menuIsTransitioning = false;

    int rectMoveX;
    int rectMoveY;

    /// <summary>
    /// Both transition methods overwrite this value before Update reads it, so this start value
    /// never affects an animation.
    /// </summary>
    float timeCountdown = 0.2f;

    float horizontalDistanceTraveled;
    float verticalDistanceTraveled;

    float transitionTime;

    float distance;
    float DistanceToTravel;
    float verticalDistanceToTravel;

    bool horizontalTransition;

    /// <summary>
    /// This is the resting world position captured by SetStartLocation; every eased position is an
    /// offset from it.
    /// </summary>
    Vector3 startingPosition;

    bool menuIsOpening = false;
    bool menuIsOpen = false;

    RectTransform rt;


    public void SetStartLocation()
    {
        this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

        rt = this.gameObject.GetComponent<RectTransform>();

        startingPosition = this.rt.position;
    }



    void Update()
    {

        // menuIsReady becomes true only when a transition finishes or through SetAside. With no
        // transition running, Update leaves it false, so it stays false from start-up until one of
        // those happens.
        if (!this.menuIsReady)
        {
            if (this.menuIsTransitioning)
            {
                Debug.Log("AHHHHHHHHHHHHHHH H H H");
                this.timeCountdown -= Time.deltaTime;
                if (this.timeCountdown < 0f)
                {
                    this.timeCountdown = 0f;
                    this.menuIsTransitioning = false;
                }


                if (this.menuIsOpening)
                {
                    // With t = timeCountdown / transitionTime, an opening panel sits
                    // distanceToTravel times t cubed from its start point, and a closing one sits
                    // distanceToTravel minus that. Example: 400 to travel with 0.2 of 0.8 seconds
                    // left gives t 0.25. That puts the panel 6.25 away when opening, or 393.75 out
                    // when closing.
                    this.distance = (this.timeCountdown / this.transitionTime) * (this.DistanceToTravel * (this.timeCountdown / this.transitionTime) * (this.timeCountdown / this.transitionTime));

                }
                else
                {
                    this.distance = this.DistanceToTravel - (this.timeCountdown / this.transitionTime) * (this.DistanceToTravel * (this.timeCountdown / this.transitionTime) * (this.timeCountdown / this.transitionTime));
                }


                this.SetPanelDistance(rt, this.distance);

                if (!this.menuIsTransitioning)
                {

                    if (this.menuIsOpening)
                    {
                        this.menuIsReady = true;
                        this.menuIsOpen = true;
                    }
                    else
                    {

                        // Every finished close ends in SetAside here; no direction leaves the
                        // panel in place.
                        this.SetAside();
                    }
                }


            }
        }

    }

    /// <summary>
    /// Moves the panel from its start point toward to_direction: 1 right, 3 left, 0 up and 2 down
    /// in world space. menuIsOpen is not reset here, so it reads true while an opened panel closes,
    /// until SetAside clears it.
    /// </summary>
    public void CloseTransition(int to_direction, float fractionofscreen)
    {
        this.menuIsTransitioning = true;
        this.menuIsOpening = false;
        this.menuIsReady = false;

        this.transitionTime = 0.8f;
        this.timeCountdown = 0.8f;

        this.GetDirection(to_direction);

        if (this.horizontalTransition)
        {
            this.DistanceToTravel = GlobalInfo.canvasWidth * fractionofscreen;
            this.distance = this.DistanceToTravel;
        }
        else
        {
            this.DistanceToTravel = GlobalInfo.canvasHeight * fractionofscreen;
            this.distance = this.DistanceToTravel;
        }

        SetPanelDistance(this.rt, this.distance);
    }

    /// <summary>
    /// The panel starts distanceToTravel away on the from_direction side, and the countdown brings
    /// it back to the start point. The distance is canvas width times fractionofscreen for
    /// horizontal directions, and canvas height otherwise.
    /// </summary>
    public void OpenTransition(int from_direction, float fractionofscreen)
    {
        this.menuIsTransitioning = true;
        this.menuIsOpen = false;
        this.menuIsOpening = true;
        this.menuIsReady = false;

        this.transitionTime = 0.8f;
        this.timeCountdown = 0.8f;

        this.GetDirection(from_direction);

        if (this.horizontalTransition)
        {

            this.DistanceToTravel = GlobalInfo.canvasWidth * fractionofscreen;

            this.distance = this.DistanceToTravel;

        }
        else
        {
            this.DistanceToTravel = GlobalInfo.canvasHeight * fractionofscreen;

            this.distance = this.DistanceToTravel;
        }


        SetPanelDistance(this.rt, this.distance);

    }


    /// <summary>
    /// Places the panel at the fixed world point (-1000, 1000, 0) whatever its start point was, and
    /// clears every flag except menuIsReady.
    /// </summary>
    public void SetAside()
    {
        this.menuIsTransitioning = false;
        this.menuIsOpening = false;
        this.menuIsReady = true;
        this.menuIsOpen = false;

        SetRectPosition(this.rt, new Vector3(-1000, 1000, 0));

    }

    /// <summary>
    /// z is always written as 0, so any depth in the starting position is dropped while the panel
    /// moves. x and y gain rectMoveX and rectMoveY times distance.
    /// </summary>
    public void SetPanelDistance(RectTransform trs, float distance)
    {
        trs.position = new Vector3(this.startingPosition.x + this.rectMoveX * distance, this.startingPosition.y + this.rectMoveY * distance, 0);
    }

    /// <summary>
    /// Scales the whole given position vector by distance rather than offsetting it.
    /// </summary>
    public void SetRectDistance(RectTransform trs, Vector3 position, float distance)
    {
        trs.position = position * distance;
    }

    public void SetRectPosition(RectTransform trs, Vector3 position)
    {
        trs.position = position;
    }

    /// <summary>
    /// Adds the vector to the current position instead of replacing it.
    /// </summary>
    public void AdjustRectPosition(RectTransform trs, Vector3 position)
    {
        trs.position += position;
    }


    /// <summary>
    /// The default case also resets horizontalTransition. An unknown direction therefore produces
    /// no movement and takes its distance from canvas height.
    /// </summary>
    void GetDirection(int direction)
    {
        switch (direction)
        {
            case 0:
                this.rectMoveX = 0;
                this.rectMoveY = 1;
                this.horizontalTransition = false;
                break;
            case 1:
                this.rectMoveX = 1;
                this.rectMoveY = 0;
                this.horizontalTransition = true;
                break;
            case 2:
                this.rectMoveX = 0;
                this.rectMoveY = -1;
                this.horizontalTransition = false;
                break;
            case 3:
                this.rectMoveX = -1;
                this.rectMoveY = 0;
                this.horizontalTransition = true;
                break;
            default:
                this.rectMoveX = 0;
                this.rectMoveY = 0;
                this.horizontalTransition = false;
                break;
        }
    }

    public bool GetMenuIsReady()
    {
        return this.menuIsReady;
    }

    public bool GetMenuIsOpen()
    {
        return this.menuIsOpen;
    }

    public bool GetMenuIsTransitioning()
    {
        return this.menuIsTransitioning;
    }
}
