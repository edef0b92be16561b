/*
 * Runs a horizontal carousel of pooled CarouselElement copies, laid out positionDifference apart.
 * Each Update either glides toward an object picked by CenterSwiperOnObject, or turns keyboard and
 * touch input into a per-frame scroll speed. MoveObjects clamps and applies that speed and
 * DecelerateSpeed decays it. Once input stops, SnapObjects lerps every element into its slot.
 * UpdateTargetPositions recomputes the slots after each move and makes the element on the center
 * slot the selection. Elements farther from center are pushed in z in proportion to their x
 * distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalvevex.Common;
using Zalvevex.UI.Carousel;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class HorizontalSwiper : MonoBehaviour
    {
        public BetterEvent<GameObject> GameObjectSelected = new BetterEvent<GameObject>(10);
        public BetterEvent SwiperMoved = new BetterEvent(10);

        public CarouselElement element;
        public int prewarmElementsCount;
        public GameObject currentlySelectedGameObject;
        [Range(0f, 10f)] public float scrollSpeed = 2f;
        public bool interactable = true;

        [Header("Swiper Options")]
        [Tooltip("Makes Swiper decelerate over time.")]
        public bool keepVelocity = true;

        [Range(0.1f, 0.9f)]
        [Tooltip("The more sustain there it, the slower the deceleration will be.")]
        public float veclocitySustainRate = 0.7f;

        [Header("Swiper Variables")]
        [Tooltip("Defines the difference between objects in swiper.")]
        public Vector3 positionDifference;
        public Camera assosiatedCamera;

        [Header("Render Texture")]
        public bool useRenderTexture;
        public RenderTexture SwiperRenderTexture;

        [Header("Swiper Controls")]
        public bool allowKeyboard = true;
        public KeyCode keyboardLeftKey = KeyCode.LeftArrow;
        public KeyCode keyboardRightKey = KeyCode.RightArrow;
        public bool allowMouse = true;
        public bool allowTouch = true;

        [Header("Small Swipe")]
        public bool useSmallSwipeChange;
        [Range(0f, 1f)]
        public float smallSwipeMinChange = 0.2f;

        /// <summary>
        /// Set only by a touch that begins inside the central screen region. The Moved and Ended
        /// phases are ignored unless it is set.
        /// </summary>
        protected bool correctTap;

        /// <summary>
        /// Index-parallel with _targetPositionsForObjects: entry i of that list is the snapped
        /// local position for element i.
        /// </summary>
        protected List<GameObject> _container;
        protected List<Vector3> _targetPositionsForObjects;

        /// <summary>
        /// Seconds since snapping restarted, used directly as the Lerp fraction in SnapObjects.
        /// </summary>
        protected float _snapTimer;
        protected float _previousInputPosition;
        protected float _inputPositionCurrent;
        protected float _inputVelocity;
        protected bool _scolledWheel;
        protected float _currentScrollSpeed;
        protected bool _eventSent;
        protected bool _allowedToMove;
        protected bool _isMovingAutomatically;
        protected bool _isInstantMove;
        /// <summary>
        /// Remaining x distance of an automatic glide, reduced each frame.
        /// </summary>
        protected float _targetDiastnce;

        protected static RenderTexture _renderTexture;
        private RenderTexture _createdRenderTexture;

        private bool _isDragging;
        /// <summary>
        /// World x of the first element when the current touch began; only touch Began sets it.
        /// </summary>
        private float _firstElementDragStartPosition;
        /// <summary>
        /// If the selection is not in the container, IndexOf gives -1, so CanSwipeRight is false
        /// and CanSwipeLeft is true. MoveAllLeft then centers element 0.
        /// </summary>
        protected bool CanSwipeRight
        {
            get
            {
                return _container.IndexOf(currentlySelectedGameObject) > 0;
            }
        }
        protected bool CanSwipeLeft
        {
            get
            {
                return _container.IndexOf(currentlySelectedGameObject) < _container.Count - 1;
            }
        }
        [Inject] protected ObjectPoolService _poolService;

        /// <summary>
        /// Replaces all elements. Each data object gets a pooled copy of the template element, is
        /// given its data, and is laid out by SettleObjectsInContainer.
        /// </summary>
        public void PopulateContainer(List<ScriptableObject> elementsForContainer)
        {
            if (element == null)
            {
                element = GetComponentInChildren<CarouselElement>();
            }

            if (_container == null)
            {
                _container = new List<GameObject>();
            }

            if (_targetPositionsForObjects == null)
            {
                _targetPositionsForObjects = new List<Vector3>();
            }

            EraseContainer();
            foreach (var data in elementsForContainer)
            {
                var elementObject = _poolService.Create(element.gameObject);
                elementObject.GetComponent<CarouselElement>().SetData(data, transform);
                _container.Add(elementObject.gameObject);
            }
            SettleObjectsInContainer();
        }

        protected void EraseContainer()
        {
            for (int i = 0; i < _container.Count; i++)
            {
                Destroy(_container[i]);
            }
            _container.Clear();
            _targetPositionsForObjects.Clear();
        }

        protected void SettleObjectsInContainer()
        {
            for (int i = 0; i < _container.Count; i++)
            {
                _container[i].transform.parent = gameObject.transform;
                _container[i].transform.localPosition = positionDifference * i;
                _targetPositionsForObjects.Add(GetTargetPointForObject(_container[i].transform.localPosition));
            }
            // An empty list makes this access throw, so callers must pass at least one element.
            currentlySelectedGameObject = _container[0];
        }

        Vector3 GetTargetPointForObject(Vector3 objectPosition, bool isInSmallSwipe = false, float firstElementDragPositionDifference = 0)
        {
            if (Math.Abs(positionDifference.x) <= 0)
            {
                return new Vector3(0f, 0f, 0f);
            }
            var positionOffset = objectPosition.x / positionDifference.x;

            var roundedPositionOffset = GetRoundedPositionOffset(positionOffset, isInSmallSwipe, firstElementDragPositionDifference);

            var targetPosition = positionDifference * roundedPositionOffset;
            targetPosition = new Vector3(targetPosition.x, targetPosition.y, Mathf.Abs(targetPosition.z));
            return targetPosition;
        }

        private int GetRoundedPositionOffset(float positionOffset, bool isInSmallSwipe, float firstElementDragPositionDifference)
        {
            if (useSmallSwipeChange && isInSmallSwipe)
            {
                if (firstElementDragPositionDifference >= 0)
                {
                    // In a small swipe, rounding follows the drag direction. An offset of -1.3
                    // becomes -1 after a rightward drag and -2 after a leftward one, so even a
                    // short drag moves to the next slot.
                    return (int)Math.Ceiling(positionOffset);
                }
                else
                {
                    return (int)Math.Floor(positionOffset);
                }
            }
            // Math.Round rounds midpoints to even, so an offset of 0.5 goes to slot 0 and 1.5 goes
            // to slot 2.
            return (int)Math.Round(positionOffset, 0);
        }

        void UpdateTargetPositions()
        {
            var firstElementDragPositionDifference = _container[0].transform.position.x - _firstElementDragStartPosition;
            var isDraggedPastEnd = _container[0].transform.localPosition.x > 0 || _container[_container.Count - 1].transform.localPosition.x < 0;
            // With positionDifference.x = 2 and a minimum change of 0.2, a drag of 0.5 gives 0.25.
            // That is a small swipe, as long as neither end has been dragged past the center. A
            // drag of 0.3 gives 0.15, which rounds normally.
            var isSmallSwipe = Math.Abs(firstElementDragPositionDifference) / positionDifference.x >= smallSwipeMinChange
                && Math.Abs(firstElementDragPositionDifference) < positionDifference.x 
                && !isDraggedPastEnd;

            for (int i = 0; i < _container.Count; i++)
            {
                _targetPositionsForObjects[i] = GetTargetPointForObject(_container[i].transform.localPosition, isSmallSwipe, firstElementDragPositionDifference);

                // Only the element whose slot rounds to offset 0 gets a zero target. It becomes
                // the selection, and the event fires only when the selection changes.
                if (_targetPositionsForObjects[i] == Vector3.zero && currentlySelectedGameObject != _container[i])
                {
                    currentlySelectedGameObject = _container[i];
                    GameObjectSelected.Invoke(currentlySelectedGameObject);
                }
            }
        }

        private void Awake()
        {
            // Always takes the first CarouselElement child, overriding any inspector value. It
            // then prewarms the injected pool with it and hides it, so it acts only as a template.
            element = GetComponentInChildren<CarouselElement>();

            _poolService.Prewarm(element.gameObject, prewarmElementsCount);
            element.gameObject.SetActive(false);

            // A texture is created only when render-texture mode is on and none was assigned.
            // _createdRenderTexture records it for OnDestroy.
            if (useRenderTexture && SwiperRenderTexture == null)
            {
                SwiperRenderTexture = new RenderTexture(1024, 1024, 24, RenderTextureFormat.ARGB32);
                SwiperRenderTexture.antiAliasing = 4;
                assosiatedCamera.targetTexture = SwiperRenderTexture;
                _createdRenderTexture = SwiperRenderTexture;
            }
        }

        private void OnDestroy()
        {
            // Only the texture created in Awake is freed; an assigned one is left to its owner.
            if (_createdRenderTexture != null)
            {
                _createdRenderTexture.Release();
                Destroy(_createdRenderTexture);
            }
        }

        private void Update()
        {
            if (!interactable) return;
            // While a glide runs, all input is ignored.
            if (_isMovingAutomatically)
            {
                UpdatePositionsOverTime();
            }
            else
            {
                HandleMovement();
            }
        }

        private void HandleMovement()
        {
            if (allowKeyboard)
            {
                if (Input.GetKey(keyboardLeftKey))
                {
                    _currentScrollSpeed = -scrollSpeed * Time.deltaTime;
                }
                // Checked after the left key, so holding both keys scrolls right.
                if (Input.GetKey(keyboardRightKey))
                {
                    _currentScrollSpeed = scrollSpeed * Time.deltaTime;
                }

                // Releasing a key restarts the snap lerp and re-arms the SwiperMoved event.
                if (Input.GetKeyUp(keyboardLeftKey) || Input.GetKeyUp(keyboardRightKey))
                {
                    _snapTimer = 0;
                    _eventSent = false;
                }
            }

            if (allowTouch && Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // A touch beginning outside the middle half of the width, or the middle 60% of
                    // the height, returns from HandleMovement. That skips moving, decelerating and
                    // snapping for the frame.
                    if (Input.GetTouch(0).position.x <= Screen.width * 0.25f) return;
                    if (Input.GetTouch(0).position.x >= Screen.width * 0.75f) return;
                    if (Input.GetTouch(0).position.y <= Screen.height * 0.2f) return;
                    if (Input.GetTouch(0).position.y >= Screen.height * 0.8f) return;

                    correctTap = true;
                    _previousInputPosition = Input.GetTouch(0).position.x;
                    _inputVelocity = 0;
                    _isDragging = true;
                    _firstElementDragStartPosition = _container[0].transform.position.x;
                }
                if (Input.GetTouch(0).phase == TouchPhase.Moved && correctTap)
                {
                    _inputPositionCurrent = Input.GetTouch(0).position.x;
                    // The speed is the finger's x movement as a share of screen width. For
                    // example, 20 px on a 1000 px screen, with scrollSpeed 2 at dt 0.016, gives
                    // 0.064.
                    _currentScrollSpeed = (_inputPositionCurrent - _previousInputPosition) * scrollSpeed * Time.deltaTime /
                                          Screen.width * 100;

                    // A smoothed recent finger delta, weighted 80% toward the latest frame, used
                    // as the fling on release.
                    _inputVelocity = Mathf.Lerp(_inputVelocity, _inputPositionCurrent - _previousInputPosition, 0.8f);
                    _previousInputPosition = _inputPositionCurrent;
                }
                if (Input.GetTouch(0).phase == TouchPhase.Ended && correctTap)
                {
                    // The release adds a fling. A smoothed 20 px delta, with scrollSpeed 2 on a
                    // 1000 px screen, adds 0.04.
                    _currentScrollSpeed += _inputVelocity * scrollSpeed / Screen.width;
                    _snapTimer = 0;
                    _eventSent = false;
                    correctTap = false;
                    _isDragging = false;
                }
            }

            // Speeds between 0 and 0.01 keep the previous flag, so movement neither starts nor
            // stops in that band.
            if (Mathf.Abs(_currentScrollSpeed) > 0.01f)
            {
                _allowedToMove = true;
            }
            else if (_currentScrollSpeed == 0f)
            {
                _allowedToMove = false;
            }

            MoveObjects();
            DecelerateSpeed();
            // This checks the arrow keys themselves, not keyboardLeftKey/keyboardRightKey. A held
            // mouse button or any touch also blocks snapping.
            if (!Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow) && !Input.GetMouseButton(0) && Input.touchCount == 0 && Input.GetAxis("Mouse ScrollWheel") == 0f)
            {
                SnapObjects();
            }
        }

        private void SnapObjects()
        {
            // With keepVelocity on, snapping waits until DecelerateSpeed has zeroed the speed.
            if (keepVelocity && Math.Abs(_currentScrollSpeed) > 0f)
            {
                return;
            }
            // The fraction grows every frame, so the approach speeds up. Once 1 s has built up,
            // the clamped Lerp puts every element exactly on its target.
            _snapTimer += Time.deltaTime;
            for (int i = 0; i < _container.Count; i++)
            {
                _container[i].transform.localPosition = Vector3.Lerp(_container[i].transform.localPosition, _targetPositionsForObjects[i], _snapTimer);
            }
            if (!_eventSent && currentlySelectedGameObject != null)
            {
                _eventSent = true;

                // SwiperMoved is raised at most once per snap cycle. It fires only if, after this
                // frame's lerp, the first element is still more than √10 units from its slot.
                if ((_container[0].transform.localPosition - _targetPositionsForObjects[0]).sqrMagnitude > 10)
                {
                    SwiperMoved.Invoke();
                }
            }
        }

        private void MoveObjects()
        {
            if (_currentScrollSpeed == 0f)
            {
                return;
            }
            // The speed is capped, so one frame moves at most 0.4 slot widths.
            if (_currentScrollSpeed > 0.4f)
            {
                _currentScrollSpeed = 0.4f;
            }
            if (_currentScrollSpeed < -0.4f)
            {
                _currentScrollSpeed = -0.4f;
            }
            if (_currentScrollSpeed < 0f)
            {
                // The bounds let the last element go only 0.05 slot past center. With 5 elements
                // at x spacing 2, leftward motion stops once the first element is below -8.1.
                // Hitting a bound also skips UpdateTargetPositions.
                if (_container[0].transform.localPosition.x < (_container.Count - 0.95f) * -positionDifference.x)
                {
                    return;
                }
            }
            if (_currentScrollSpeed > 0f)
            {
                if (_container[0].transform.localPosition.x > positionDifference.x * 0.05f)
                {
                    return;
                }
            }

            foreach (var go in _container)
            {
                if (_allowedToMove)
                {
                    go.transform.Translate(positionDifference.x * _currentScrollSpeed, 0f, 0f, Space.World);
                }
                // Depth follows distance from center. With positionDifference (2,0,1), an element
                // at x = -3 gets z = 1.5.
                go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, Mathf.Abs(go.transform.localPosition.x) * (positionDifference.z/positionDifference.x));
            }

            UpdateTargetPositions();
        }

        /// <summary>
        /// Same as MoveObjects, but moves by an exact world distance with no clamp or bounds; it is
        /// used for automatic glides.
        /// </summary>
        private void MoveAllObjects(float distance)
        {
            foreach (var go in _container)
            {
                go.transform.Translate(distance, 0f, 0f, Space.World);
                go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, Mathf.Abs(go.transform.localPosition.x) * (positionDifference.z / positionDifference.x));
            }

            UpdateTargetPositions();
        }

        private void DecelerateSpeed()
        {
            if (!keepVelocity)
            {
                _currentScrollSpeed = 0f;
                return;
            }
            // With the defaults, a 0.4 speed times 0.7 per frame drops under 0.001 after 17
            // frames. Without keepVelocity, the speed is zeroed every frame, so motion lasts only
            // while input keeps setting it.
            if (Math.Abs(_currentScrollSpeed) > 0.001f)
            {
                _currentScrollSpeed *= veclocitySustainRate;

            }
            else
            {
                _currentScrollSpeed = 0f;
            }
        }

        public GameObject GetCurrentlySelectedObject()
        {
            // Unity's bool conversion turns a destroyed object into a real null.
            return currentlySelectedGameObject ? currentlySelectedGameObject : null;
        }

        public GameObject[] GetAllObjects()
        {
            return _container.ToArray();
        }

        /// <summary>
        /// SwiperMoved and GameObjectSelected are raised at once, before any motion. During the
        /// glide, elements whose slot reaches center are selected and announced in turn, ending on
        /// this one.
        /// </summary>
        public void CenterSwiperOnObject(GameObject objectBeToCenter, bool instant = false)
        {
            _eventSent = false;
            SwiperMoved.Invoke();
            _targetDiastnce = -objectBeToCenter.transform.localPosition.x;
            _isInstantMove = instant;
            _isMovingAutomatically = true;
            currentlySelectedGameObject = objectBeToCenter;
            GameObjectSelected.Invoke(currentlySelectedGameObject);
        }

        /// <summary>
        /// Selects the previous element. Its content moves right to bring it to center.
        /// </summary>
        public void MoveAllRight()
        {
            if (CanSwipeRight)
            {
                CenterSwiperOnObject(_container[_container.IndexOf(currentlySelectedGameObject) - 1]);
            }
        }

        public void MoveAllLeft()
        {
            if (CanSwipeLeft)
            {
                CenterSwiperOnObject(_container[_container.IndexOf(currentlySelectedGameObject) + 1]);
            }
        }

        private void UpdatePositionsOverTime()
        {
            if (_isMovingAutomatically)
            {
                // Each frame moves a fixed fraction of the remaining distance. At dt 0.016 and
                // scrollSpeed 2 the fraction is 0.16, so 4 units move 0.64, leaving 3.36.
                var distanceToMove = Mathf.Lerp(0, _targetDiastnce, Time.deltaTime * 5f * scrollSpeed);

                if (_isInstantMove)
                {
                    MoveAllObjects(_targetDiastnce);
                    _isMovingAutomatically = false;
                }
                else
                {
                    MoveAllObjects(Mathf.Lerp(0, _targetDiastnce, Time.deltaTime * 5f * scrollSpeed));

                    // The glide ends when the remaining distance minus this step rounds to 0 at
                    // two decimals. The small leftover is handed to SnapObjects.
                    if (Math.Round(Math.Abs(_targetDiastnce) - Math.Abs(distanceToMove), 2) <= 0)
                    {
                        SnapObjects();
                        _isMovingAutomatically = false;
                    }
                    else
                    {
                        _targetDiastnce -= distanceToMove;
                    }
                }
            }
        }
    }
}
