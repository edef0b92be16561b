/*
 * Reads single touches either as a swipe, raised through OnSwipe with a unit direction, or as a
 * tap, raised through OnTouch with the Horizontal and Vertical axes latched when the touch began.
 * The Update overloads and UpdateDistance each take one touch per call. The speed-based,
 * gap-and-time-based and distance-based variants share these fields, so mixing them on one
 * instance mixes their state.
 */
using UnityEngine;

public class SwipeDetector
{
    public delegate void SwipeHandler(Vector2 direction);

    public delegate void TouchHandler(float axisH, float axisV);

    /// <summary>
    /// Starts true, so the speed variant reports no swipe until a Began phase clears it; after that
    /// it allows at most one swipe per touch.
    /// </summary>
    protected bool _swiped = true;
    protected bool _swiping;
    protected bool _touching = false;
    protected Vector2 _referencePoint;
    protected float _startTime;
    protected float _lastTouchTime;

    /// <summary>
    /// A zero reading leaves the previous value in place. The axes are cleared only when a tap
    /// fires or a reset runs.
    /// </summary>
    protected float _axisH = 0;
    protected float _axisV = 0;

    /// <summary>
    /// The empty delegates let the events be raised with no null check.
    /// </summary>
    public event SwipeHandler OnSwipe = delegate { };
    public event TouchHandler OnTouch = delegate { };
    
    /// <summary>
    /// Tap-only variant: a touch that began with a non-zero axis fires OnTouch if it finishes in
    /// the Canceled phase, and fires nothing if it finishes in Ended.
    /// </summary>
    public void Update(Touch touch)
    {
        // Por algún motivo a Unity no le gustan los eventos del teclado., así que hay que revisar el input en TouchPhase.Began
        if (touch.phase == TouchPhase.Began)
        {
            float newAxisH = Input.GetAxisRaw("Horizontal");
            if(newAxisH != 0)
            {
                _axisH = newAxisH;
            }

            float newAxisV = Input.GetAxisRaw("Vertical");
            if (newAxisV != 0)
            {
                _axisV = newAxisV;
            }

            if (_axisH != 0 || _axisV != 0)
            {
                _touching = true;
            }
        }


        if (_touching && touch.phase == TouchPhase.Canceled)
        {
            OnTouch(_axisH, _axisV);
            _touching = false;
            _axisH = 0;
            _axisV = 0;
        }
        else if (touch.phase == TouchPhase.Ended)
        {
            _touching = false;
        }
    }

    /// <summary>
    /// Speed variant: the first Moved phase records the start point and time. A later Canceled or
    /// Stationary phase then compares the average speed with swipeSpeed.
    /// </summary>
    public void Update(Touch touch, float swipeSpeed)
    {
        if (touch.phase == TouchPhase.Began)
        {
            _swiped = false;

            float newAxisH = Input.GetAxisRaw("Horizontal");
            if (newAxisH != 0)
            {
                _axisH = newAxisH;
            }

            float newAxisV = Input.GetAxisRaw("Vertical");
            if (newAxisV != 0)
            {
                _axisV = newAxisV;
            }

            if (_axisH != 0 || _axisV != 0)
            {
                _touching = true;
            }
        }

        // Returning here means the Moved frame that starts a swipe is not measured itself.
        if (!_swiping && touch.phase == TouchPhase.Moved)
        {
            _swiping = true;
            _referencePoint = touch.position;
            _startTime = Time.time;
            return;
        }
        else if (_touching && touch.phase == TouchPhase.Canceled)
        {
            OnTouch(_axisH, _axisV);
            _touching = false;
            _axisH = 0;
            _axisV = 0;
            return;
        }
        else if (touch.phase == TouchPhase.Ended)
        {
            _swiping = false;
            _touching = false;
        }

        // Example with swipeSpeed 500: 120 pixels in 0.2 s is 600 per second, so OnSwipe fires and
        // _swiped blocks further swipes. 60 pixels in 0.2 s is 300 per second, which only ends
        // swiping, so a later Moved phase starts a new measurement.
        if (_swiping)
        {
            if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Stationary)
            {
                if (!_swiped)
                {
                    float distance = Vector2.Distance(_referencePoint, touch.position);
                    // The 0.001 s floor avoids dividing by zero when the stop falls in the same
                    // frame as the start.
                    float deltaTime = Mathf.Max(0.001f, Time.time - _startTime);
                    if (distance / deltaTime > swipeSpeed)
                    {
                        OnSwipe((touch.position - _referencePoint).normalized);
                        _swiped = true;
                    }
                    else
                    {
                        _swiping = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gap-based variant that ignores touch phase. A call more than touchDelay seconds after the
    /// previous one starts a gesture, and later calls within swipeTime fire OnSwipe once the touch
    /// has moved more than swipeDistance.
    /// </summary>
    public void Update(Touch touch, float swipeDistance, float swipeTime, float touchDelay)
    {
        float delay = Time.time - _lastTouchTime;
        _lastTouchTime = Time.time;
        if (delay > touchDelay)
        {
            _swiping = true;
            _referencePoint = touch.position;
            _startTime = Time.time;
        }
        else if (_swiping)
        {
            if ((Time.time - _startTime) > swipeTime)
            {
                _swiping = false;
                return;
            }

            if (((touch.position - _referencePoint).sqrMagnitude > swipeDistance * swipeDistance) && _swiping)
            {
                OnSwipe((touch.position - _referencePoint).normalized);
                _swiping = false;
            }

        }
    }

    public void Reset()
    {
        _swiping = false;

    }

    public void ResetNoTouch()
    {
        if (Input.touchCount <= 0)
        {
            _swiping = false;
            _touching = false;
            _axisH = 0;
            _axisV = 0;
        }
    }

    /// <summary>
    /// Distance variant: a Began phase with a non-zero axis marks a possible tap, and a Moved phase
    /// turns it into a swipe measured from that point. A Canceled phase without movement fires
    /// OnTouch.
    /// </summary>
    public void UpdateDistance(Touch touch, float distance)
    {
        if (!_touching && touch.phase == TouchPhase.Began)
        {
            _touching = false;
            _axisH = 0;
            _axisV = 0;

            float newAxisH = Input.GetAxisRaw("Horizontal");
            if (newAxisH != 0)
            {
                _axisH = newAxisH;
            }

            float newAxisV = Input.GetAxisRaw("Vertical");
            if (newAxisV != 0)
            {
                _axisV = newAxisV;
            }

            _swiping = false;

            if (_axisH != 0 || _axisV != 0)
            {
                _touching = true;
            }
        }

        if (!_swiping && touch.phase == TouchPhase.Moved)
        {
            _referencePoint = touch.position;
            _swiping = true;
            _touching = false;
        }
        else if (touch.phase == TouchPhase.Ended)
        {
            ResetNoTouch();
        }
        
        if (_touching && !_swiping && touch.phase == TouchPhase.Canceled)
        {
            _touching = false;
            _swiping = false;
            OnTouch(_axisH, _axisV);
            _axisH = 0;
            _axisV = 0;
        }
        else if (_swiping && !_touching)
        {
            if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Stationary)
            {
                // Example with distance 40: a move from (100,100) to (130,140) is 50 away and
                // fires a swipe toward (0.6,0.8). A shorter move keeps swiping on for a later
                // check.
                if (Vector2.Distance(_referencePoint, touch.position) >= distance)
                {
                    OnSwipe((touch.position - _referencePoint).normalized);
                    _axisH = 0;
                    _axisV = 0;
                    _touching = false;
                    _swiping = false;
                }
            }
        }
    }

}
