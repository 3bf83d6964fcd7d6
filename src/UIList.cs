/*
 * A scrolling list that lays element prefabs end to end along one axis under a child transform. It
 * scrolls that transform by drag, then by momentum or by a spring back into bounds. Initialize
 * creates one element per item, and Refresh adds or deletes elements to match the item count. Each
 * LateUpdate follows the drag or runs the timer or spring, writes the offset, and fits a box
 * collider to the visible content. OnPress and OnClick tell an element press apart from a scroll.
 * Show and Hide stagger element animations and finish through one callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// Abstract UIList implementing all basic scroll list behavior
/// T is the data type. In this project it's mainly Towers
public abstract class UIList<T> : UIListBase
{
    // <------------ PROPERTIES ------------>
    public List<T> items
    {
        get
        {
            return _items;
        }
    }

    public Transform listTransform
    {
        get
        {
            return _listTransform;
        }
    }

    // <------------ PUBLIC VARIABLES ------------>
    public float momentumTime = 1.95f;
    public float momentumDamp = 1f;

    public float animateElementDelay = 0.1f;

    public GameObject elementPrefab;
    public Bounds bounds;
    public ListOrientation orientation;
    public bool defaultHidden = false;
    //hide list elements in reverse order (not sure why this sometimes needs to be done)
    public bool reverseHide = false;

    // <------------ PROTECTED VARIABLES ------------>
    protected const float minClickTolerance = 0.3f;
    /// <summary>
    /// Seconds a touch must stay down before the element under it shows its pressed state.
    /// </summary>
    protected const float minPressTolerance = 0.075f;

    protected List<T> _items;
    protected Transform _listTransform;
    protected List<UIListElement<T>> _listElements;
    protected Transform _transform;
    protected BoxCollider _clickCollider;
    /// <summary>
    /// Local-space extent of all laid-out elements. UpdateElementPositions sets its size, and
    /// PositionCollider moves its centre with the scroll.
    /// </summary>
    protected Bounds _contentBounds;

    protected bool _pressed = false;
    protected float _initialInputPosition; //where the touch started
    protected float _inputPosition; //current input touch position
    protected float _inputVelocity; //speed of input movement
    protected ScrollTimer _timer;
    protected ScrollSpring _spring;
    protected Plane _dragPlane;

    protected UIListElement<T> _pressedElement;
    /// <summary>
    /// Time at which the pressed state becomes due. It is set to infinity once fired, so it fires
    /// at most once per press.
    /// </summary>
    protected float _pressTime;

    protected System.Action _animateCallback;
    protected bool _animating = false;

    // <------------ UNITY FUNCTIONS ------------>
    protected virtual void Awake()
    {
        _listTransform = new GameObject("_listTransform").transform;
        _listTransform.parent = transform;
        // Content starts at the top edge of bounds for a vertical list and at the left edge for a
        // horizontal one. SnapToTop restores the same position.
        _listTransform.localPosition = orientation == ListOrientation.VERTICAL ? new Vector3(0f, bounds.max.y, 0f) : new Vector3(bounds.min.x, 0f, 0f);
        _listTransform.gameObject.layer = gameObject.layer;
        _clickCollider = gameObject.AddComponent<BoxCollider>();
        // The collider has zero size until PositionCollider fits it to the visible content.
        _clickCollider.size = Vector3.zero;
        _transform = transform;
        // Touch rays are intersected with this plane through the list to read a drag coordinate.
        _dragPlane = new Plane(-_transform.forward, _transform.position);
        _timer = new ScrollTimer(momentumTime);
        // The spring is given the list's extent along its scroll axis.
        _spring = new ScrollSpring(orientation == ListOrientation.VERTICAL ? bounds.size.y : bounds.size.x);
    }

    protected virtual IEnumerator Start()
    {
        // The list hides only after one frame, so the object stays active through its first frame
        // even when defaultHidden is set.
        yield return 0;
        if(defaultHidden) {
            gameObject.SetActive(false);
        }
    }

    protected virtual void LateUpdate()
    {
        float list_offset;
        if(!_pressed) {
            list_offset = UpdateUnTouched();
        } else {
            list_offset = UpdateTouched();
        }

        Vector3 movement;
        if(orientation == ListOrientation.VERTICAL) {
            movement = new Vector3(0, list_offset, 0);
        } else {
            movement = new Vector3(list_offset, 0, 0);
        }
        _listTransform.localPosition = movement;

        // The collider is refit every frame because the content moves under it.
        PositionCollider();
    }

    protected float UpdateTouched()
    {
        float input_position = GetInputPosition();

        float bounds_overlap = BoundsOverlap();
        float delta_input = input_position - _inputPosition;
        // While content is past an edge, the drag moves the list at half speed; 10 units of finger
        // travel move it 5.
        if(bounds_overlap != 0) {
            delta_input *= .5f;
        }
        _inputPosition = input_position;
        // The drag velocity, scaled by momentumDamp, later seeds the momentum timer in
        // OnTouchStopped.
        _inputVelocity = (delta_input / Time.deltaTime) * momentumDamp;

        //wait for short amount of time before marking element as pressd
        if (_pressTime < Time.time)
        {
            _pressTime = float.PositiveInfinity;
            if (_pressedElement != null)
            {
                _pressedElement.OnPress(true);
            }
        }

        if (_pressedElement != null)
        {
            float total_move = Mathf.Abs(_initialInputPosition - input_position);
            // Once the touch drifts more than minClickTolerance from where it began, the element's
            // press is cancelled for the rest of the gesture.
            if (total_move > minClickTolerance)
            {
                _pressedElement.OnPress(false);
                _pressedElement = null;
            }
        }

        float list_position = orientation == ListOrientation.VERTICAL ? _listTransform.localPosition.y : _listTransform.localPosition.x;
        float list_offset = list_position + delta_input;
        
        return list_offset;
    }

    protected float UpdateUnTouched()
    {
        float bounds_overlap = BoundsOverlap();

        float list_position = orientation == ListOrientation.VERTICAL ? _listTransform.localPosition.y : _listTransform.localPosition.x;

        if (!_timer.finished)
        {
            _timer.Update();
            list_position = _timer.position;

            // When momentum carries the content past an edge, the timer's velocity is handed to
            // the spring and momentum stops.
            if (bounds_overlap != 0)
            {
                _spring.Start(_timer.velocity);
                _timer.Stop();
            }

        }
        else if (_spring.active)
        {
            // The spring runs from the current overlap toward 0, and its delta moves the content
            // back until nothing sticks out.
            _spring.position = bounds_overlap;
            _spring.target = 0f;

            _spring.Update();
            list_position += _spring.delta;
        }

        return list_position;
    }
    
    /// Initialize a list with a list of data <T>
    public virtual void Initialize(List<T> listItems)
    {
        _items = listItems;

        // Elements are created in item order, so element i displays items[i].
        _listElements = new List<UIListElement<T>>(_items.Count);

        for(int i=0; i<_items.Count; i++) {
            CreateElement(i);
        }

        UpdateElementPositions();
    }

    /// Refresh an initialized list
    public override void Refresh()
    {
        // The list grows by creating elements for the new tail items, or shrinks by deleting and
        // removing the surplus tail elements. Every remaining element is then refreshed.
        if(_items.Count > _listElements.Count) {
            int current_count = _listElements.Count;
            for(int i=current_count; i<_items.Count; i++) {
                CreateElement(i);
            }
        } else if(_items.Count < _listElements.Count) {
            for(int i=_items.Count; i<_listElements.Count; i++) {
                _listElements[i].Delete();
            }
            _listElements.RemoveRange(_items.Count, _listElements.Count - _items.Count);
        }

        for(int i=0; i<_listElements.Count; i++) {
            _listElements[i].Refresh();
        }

        UpdateElementPositions();
    }

    /// Update positions of visible elements
    public override void UpdateElementPositions()
    {
        bool vert = orientation == ListOrientation.VERTICAL;
        Vector3 next_element_position = vert ? new Vector3(bounds.center.x, 0, bounds.center.z) : new Vector3(0, bounds.center.y, bounds.center.z);
        
        for(int i=0; i<_listElements.Count; i++) {
            Bounds element_bounds = _listElements[i].contentBounds;

            if(vert) {
                // Each element is centred half its size past the previous end, and the cursor then
                // moves another half. For example, vertical heights 2 and 4 give centres at -1 and
                // -4, with an end at -6.
                next_element_position.y -= element_bounds.extents.y; //move down from previous element
            } else {
                next_element_position.x += element_bounds.extents.x; //move right from previous element
            }

            _listElements[i].CenterToPosition(next_element_position);

            if(vert) {
                next_element_position.y -= element_bounds.extents.y; //move position to end of current element
            } else {
                next_element_position.x += element_bounds.extents.x; //move position to end of current element    
            }
        }

        //store bounds of content
        _contentBounds.size = vert ? new Vector3(bounds.size.x, -next_element_position.y, 1f) : new Vector3(next_element_position.x, bounds.size.y, 1f);

        PositionCollider();
    }

    /// Show the entire list and all elements
    /// The callback will be called when all list elements have animated
    public override void Show(System.Action callback)
    {
        // The helper calls OnShown after one callback per element, whether that element animates
        // or snaps.
        CallbackHelper cb_helper = CallbackHelper.Get(OnShown, _listElements.Count);
        _animateCallback = callback;

        gameObject.SetActive(true);

        _animating = true;
        // The list jumps back to its start before visibility is checked, so the staggered elements
        // are those in the first screenful.
        SnapToTop();

        int element_visible = 0;
        for(int i=0; i<_listElements.Count; i++) {
            if(_listElements[i].CheckVisible(_listTransform)) {
                // Only visible elements animate, each one delayed animateElementDelay more than
                // the previous visible element. With a delay of 0.1, the third visible element
                // starts at 0.2.
                _listElements[i].ShowDelayed(cb_helper.Callback, element_visible * animateElementDelay);
                element_visible++;
            } else {
                _listElements[i].SnapShow();
                cb_helper.Callback();
            }
        }
    }

    /// Hide the list and all elements
    /// The callback will be called when all list elements have animated
    public override void Hide(System.Action callback)
    {
        CallbackHelper cb_helper = CallbackHelper.Get(OnHidden, _listElements.Count);
        _animateCallback = callback;
        // Unlike Show, Hide keeps the current scroll position and leaves the object active until
        // OnHidden runs.
        _animating = true;

        int element_visible = 0;
        // reverseHide staggers from the last element instead of the first; completion counting is
        // the same either way.
        if (!reverseHide)
        {
            for (int i = 0; i < _listElements.Count; i++)
            {
                if (_listElements[i].CheckVisible(_listTransform))
                {
                    _listElements[i].HideDelayed(cb_helper.Callback, element_visible * animateElementDelay);
                    element_visible++;
                }
                else
                {
                    _listElements[i].SnapHide();
                    cb_helper.Callback();
                }
            }
        }
        else {
            for (int i = _listElements.Count - 1; i >= 0; i--)
            {
                if (_listElements[i].CheckVisible(_listTransform))
                {
                    _listElements[i].HideDelayed(cb_helper.Callback, element_visible * animateElementDelay);
                    element_visible++;
                }
                else
                {
                    _listElements[i].SnapHide();
                    cb_helper.Callback();
                }
            }
        }
    }

    public override void SnapShow()
    {

        gameObject.SetActive(true);

        for (int i = 0; i < _listElements.Count; i++)
        {
            _listElements[i].SnapShow();
        }
    }

    public override void SnapHide()
    {
        gameObject.SetActive(false);

        for (int i = 0; i < _listElements.Count; i++)
        {
            _listElements[i].SnapHide();
        }
    }

    /// Snap the list to its start
    public virtual void SnapToTop()
    {
        _listTransform.localPosition = orientation == ListOrientation.VERTICAL ? new Vector3(0, bounds.max.y, 0) : new Vector3(bounds.min.x, 0, 0);
    }

    /// Called by this UIList's internal script manager when a press event is fired
    /// This should not be called by other scripts
    protected virtual void OnPress(bool press)
    {
        // Only touch index 0 drives the list.
        if (InputManager.currentTouchIndex != 0)
        {
            return;
        }

        // New presses are ignored while Show or Hide is animating, but releases still get through.
        if (_animating && press)
        {
            return;
        }

        // A repeated event with the same state is dropped, so each press starts exactly one
        // gesture.
        if(_pressed == press) {
            return;
        }
        _pressed = press;

        if(_pressed) {
            // A new press halts momentum and spring, records the start coordinate, picks the
            // element under it, and schedules that element's pressed state after
            // minPressTolerance.
            _timer.Stop();
            _spring.Stop();
            _inputPosition = GetInputPosition();
            _initialInputPosition = _inputPosition;
            _pressedElement = PressedElement(_inputPosition);
            _pressTime = Time.time + minPressTolerance;
        } else {
            //if there is a pressed list element, we know the user didnt scroll the list
            //so trigger a press event on the list element
            if(_pressedElement != null) {
                // On release, an element that is still pressed only has its press cleared. With no
                // element, the release ends a scroll and starts momentum or the spring.
                _pressedElement.OnPress(false);
            } else {
                OnTouchStopped();
            }
        }
    }
    
    /// Similar to OnPress, this is called by the internal script manager
    /// This should not be called by other scripts
    protected virtual void OnClick()
    {
        if (InputManager.currentTouchIndex != 0)
        {
            return;
        }

        // If OnPress already handled the release, _pressed is false and the click is dropped, so
        // an element is clicked at most once per gesture.
        if (!_pressed) {
            return;
        }
        _pressed = false;

        if (_pressedElement != null)
        {
            _pressedElement.OnClick();
        }
        else
        {
            OnTouchStopped();
        }
    }

    // <------------------ HELPER FUNCTIONS --------------------->
    protected void CreateElement(int index) {
        // The prefab must carry a UIListElement<T> component. Elements are parented to the
        // scrolling transform so they move with it.
        UIListElement<T> element = (Instantiate(elementPrefab) as GameObject).GetComponent<UIListElement<T>>();
        _listElements.Add(element);
        element.transform.parent = _listTransform;

        element.Initialize(this, index);
    }

    protected float BoundsOverlap()
    {
        float c_min, c_max, b_min, b_max;

        if(orientation == ListOrientation.VERTICAL) {
            c_min = _contentBounds.min.y;
            c_max = _contentBounds.max.y;
            b_min = bounds.min.y;
            b_max = bounds.max.y;
        } else {
            c_min = _contentBounds.min.x;
            c_max = _contentBounds.max.x;
            b_min = bounds.min.x;
            b_max = bounds.max.x;
        }

        // The result is the signed distance by which the content's edges sit inside bounds, or 0
        // when both edges reach past them.
        float c_size = c_max - c_min;
        float b_size = b_max - b_min;
        //assume symmetric bounds overlap
        float min_overlap = b_min - c_min;
        //asymmetric bounds overlap... b_size >= c_size should fit this constraint...
        float max_overlap = b_max - c_max;
        // Content shorter than bounds measures both sides from one edge. The result is c_max -
        // b_max for a vertical list, which pins it to the top, and c_min - b_min for a horizontal
        // one, which pins it to the left.
        if(c_size < b_size) {
            if(orientation == ListOrientation.VERTICAL) {
                min_overlap = max_overlap;
            } else {
                max_overlap = min_overlap;
            }
        }
        // For example, vertical bounds -5..5 with content -20..3: min_overlap is 15, which becomes
        // 0, and max_overlap is 2, which becomes -2, so the result is -2.
        min_overlap = -Mathf.Min(min_overlap, 0f); //ensure no positive value
        max_overlap = -Mathf.Max(max_overlap, 0f); //ensure no negative value

        return min_overlap + max_overlap;
    }

    protected float GetInputPosition()
    {
        Ray input_ray = InputManager.inputs[0].hudRay;
        float enter;
        _dragPlane.Raycast(input_ray, out enter);
        Vector3 point = input_ray.GetPoint(enter);

        // The drag coordinate is the y or x of the point where input 0's HUD ray meets the drag
        // plane.
        return orientation == ListOrientation.VERTICAL ? point.y : point.x;
    }

    protected void OnTouchStopped()
    {
        float bounds_overlap = BoundsOverlap();
        // A release past an edge springs back from rest; otherwise the list coasts from its
        // current position with the last drag velocity.
        if (bounds_overlap != 0f)
        {
            _spring.Start(0f);
            _timer.Stop();
        }
        else
        {
            float list_position = orientation == ListOrientation.VERTICAL ? _listTransform.localPosition.y : _listTransform.localPosition.x;
            _timer.Start(list_position, _inputVelocity);
            _spring.Stop();
        }
    }

    protected void PositionCollider()
    {
        if(orientation == ListOrientation.VERTICAL) {
            // Content hangs below the list transform in a vertical list and extends to its right
            // in a horizontal one, so its centre is offset by half its size.
            _contentBounds.center = _listTransform.localPosition - new Vector3(0, _contentBounds.size.y * .5f, 0) + new Vector3(bounds.center.x, 0, 0);
        } else {
            _contentBounds.center = _listTransform.localPosition + new Vector3(_contentBounds.size.x * .5f, 0, 0) + new Vector3(0, bounds.center.y, 0);
        }

        // The collider covers only the overlap of content and bounds, so touches on empty space or
        // on scrolled-out content miss it.
        Vector3 min = Vector3.Max(_contentBounds.min, bounds.min);
        Vector3 max = Vector3.Min(_contentBounds.max, bounds.max);
        _clickCollider.size = max - min;
        _clickCollider.center = min + _clickCollider.size * .5f;
    }

    protected void OnHidden() {
        gameObject.SetActive(false);

        _animating = false;
        // The callback is cleared before it is invoked, so a Show or Hide called from inside it
        // can store a new callback.
        System.Action callback = _animateCallback;
        _animateCallback = null;
        if(callback != null) {
            callback();
        }
    }

    /// Get the data at the touch position from the click collider
    protected UIListElement<T> PressedElement(float touch)
    {
        bool vert = orientation == ListOrientation.VERTICAL;
        float touch_offset;
        if(vert) {
            // The touch offset along the axis is measured from the list transform. Elements are
            // then walked with a running end offset, and the first one whose end passes the touch
            // is returned, or null beyond the last element. For example, with vertical heights 2
            // and 4 and an offset of -3, the ends are -2 and then -6, so the second element is
            // picked.
            touch_offset = touch - _listTransform.position.y;
        } else {
            touch_offset = touch - _listTransform.position.x;
        }

        UIListElement<T> pressed = null;
        float current_offset = 0f;
        for(int i=0; i<_listElements.Count; i++) {
            if(vert) {
                current_offset -= _listElements[i].contentBounds.size.y;
                if(current_offset < touch_offset) {
                    pressed = _listElements[i];
                    break;
                }
            } else {
                current_offset += _listElements[i].contentBounds.size.x;
                if(current_offset > touch_offset) {
                    pressed = _listElements[i];
                    break;
                }
            }
        }

        return pressed;
    }

    protected void OnShown() {
        _animating = false;
        System.Action callback = _animateCallback;
        _animateCallback = null;
        if(callback != null) {
            callback();
        }
    }
}
