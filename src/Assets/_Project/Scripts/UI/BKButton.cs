/*
 * A NGUI button that works either by ordinary clicks or, under motion input, by a gauge that fills
 * while a HotSpot reports Triggering. Awake picks the mode once from behaviour and the current
 * input. It shows the matching sprite group and tooltip, and it creates the fill overlay and the
 * HotSpot when none is assigned. In motion mode each Update charges or drains _charge, draws it as
 * the overlay's fillAmount, and on a full gauge locks the hotspot and raises OnClick. OnEnable and
 * OnDisable recolor the sprites, toggle looping tweens and the hotspot, and reset the rumble-event
 * state.
 */
using UnityEngine;

public class BKButton : BKAEventButton
{
    [HideInInspector]
    public EButtonBehaviour behaviour = EButtonBehaviour.Click;
    
    [HideInInspector]
    [Tooltip("The gameobject that represent the tooltip and its background.")]
    public GameObject tooltipGroup;
    [HideInInspector]
    [Tooltip("The label used to display the tooltip.")]
    public UILabel tooltipLabel;

    [Tooltip("The color used by the sprites while the script is disabled.")]
    [HideInInspector]
    public Color disabledColor = Color.black;

    [HideInInspector]
    [Tooltip("The gameobject that will be activated if not in motion mode")]
    public GameObject touchGroup;
    [HideInInspector]
    [Tooltip("The gameobject that will be activated if not in motion mode")]
    public UISprite touchBackgroundSprite;
    [HideInInspector]
    [Tooltip("The tooltip to be displayed. If null, the tooltipGroup won't be activated.")]
    public string touchTooltipTextKey;
    
    [HideInInspector]
    public GameObject motionGroup;
    [HideInInspector]
    [Tooltip("The sprite to copy and use as a colored overlay.")]
    public UISprite motionBackgroundSprite;
    [HideInInspector]
    [Tooltip("The sprite that will be filled when the button is triggered in Rumble mode. Can be null, in which case it will be instantiate using the background sprite.")]
    public UISprite motionSpriteToFill;
    [HideInInspector]
    [Tooltip("The color used to fill the gauge when using rumble input.")]
    public Color motionFillingColor = new Color(0.2f, 0.2f, 0.2f, 0.5f);
    [HideInInspector]
    public string motionTooltipTextKey;
    [HideInInspector]
    public bool motionIsAutoRepeating = false;
    [HideInInspector]
    public float motionAutoRepeatDelay = 0.5f;
	
	[HideInInspector]
	[Tooltip("The hotspot to use if rumble input is activated. Can be null, in which case it will instantiate a nex HotSpot and configure it using the box collider.")]
    public HotSpot hotspot;
	[HideInInspector]
	public HotSpot.ECameraUsed hotspotCamera = HotSpot.ECameraUsed.HUDCamera;
	
	/// <summary>
	/// If any non-null hotspot listed here is Triggering, this button's gauge drains instead of
	/// charging, even while its own hotspot triggers.
	/// </summary>
	public HotSpot[] freezingHotSpots;
	
	/// <summary>
	/// Sprite color captured by the Init methods and put back by SwitchToEnabledMode after
	/// disabledColor was applied.
	/// </summary>
	protected Color _baseColor;
	/// <summary>
	/// Gauge level from 0 up to _chargeTotal. At a total of 5 and a rate of 4 per second,
	/// continuous triggering fills it in 1.25 s and fires the click.
	/// </summary>
	protected float _charge = 0f;
	protected float _chargeTotal = 5f;
	protected float _chargeRate = 4f;
  	protected float _dischargeRate = 3f;
	/// <summary>
	/// Handed to the created HotSpot as its super value.
	/// </summary>
	protected float _triggeringActivity = 0.0001f;
	protected Vector3 _baseScale;
	/// <summary>
	/// Set just before Update calls OnClick, so a RumbleOnly button can tell gauge triggers from
	/// ordinary clicks.
	/// </summary>
	protected bool _isTriggeringByHotspot = false;
    /// <summary>
    /// Countdown to making the hotspot Available again after an auto-repeating trigger; it sits at
    /// zero or below when idle.
    /// </summary>
    protected float _autoRepeatTimeRemaining;
	
	[HideInInspector]
	public bool isUsingRumbleDetectionEvent = false;
	[HideInInspector]
	public BKEventType onRumbleDetectedEventType = BKEventType.Next;
	[HideInInspector]
	public string onRumbleDetectedEventKey = string.Empty;
	[HideInInspector]
	public string onRumbleDetectedSoundToPlay = string.Empty;
	[HideInInspector]
	public string onRumbleDetectedStrArg = string.Empty;
	[HideInInspector]
	public bool onRumbleEventSpam = false;
	/// <summary>
	/// Seconds of Triggering counted toward the rumble-detected event. Only SwitchToEnabledMode and
	/// SwitchToDisabledMode zero it, so it keeps adding up across separate triggering spells.
	/// </summary>
	float onRumbleDetectedTimer = 0f;
	private bool onRumbleEventAlreadyBroadcasted = false;
	/// <summary>
	/// Threshold shared by the rumble timer, in seconds, and by the _charge level in the discharge
	/// branch.
	/// </summary>
	const float virtualOnRumbleDetectedTimer = 0.5f;
	
	[HideInInspector]
	public bool isIgnoringTimescale = true;

    public enum EButtonBehaviour
    {
        Click,
        ClickAndRumble,
        RumbleOnly,
    }

    protected virtual void Awake()
    {
		// Captured before either SwitchTo method runs, since both restore the scale to it.
		_baseScale = transform.localScale;
		// The mode is fixed here; a later change of input does not rerun the Init methods.
		if ((behaviour == EButtonBehaviour.ClickAndRumble || behaviour == EButtonBehaviour.RumbleOnly) &&
			Main.instance.input.isMotionInput)
		{
			InitAsMotionButton();
		}
		else
		{
			InitAsTouchButton();
		}
		
		// OnDisable never fires for a component that starts disabled, so the disabled look is
		// applied here directly.
		if (enabled)
			SwitchToEnabledMode();
		else
			SwitchToDisabledMode();
	}
	
	internal virtual void InitAsMotionButton()
	{
		if (touchGroup)
			touchGroup.SetActive(false);
		
		if (motionGroup)
			motionGroup.SetActive(true);
		
		// Taken before any color change so that enabled mode can restore it.
		if(motionBackgroundSprite)
			_baseColor = motionBackgroundSprite.color;
		
		// Without an assigned fill sprite or a background to copy, no overlay exists and the gauge
		// is not drawn.
		if (!motionSpriteToFill)
		{
			if (motionBackgroundSprite)
		    	InstantiateSpriteToFill();
		}
		
		// Only a null key hides the tooltip; any other key is looked up through Localization.
		if (tooltipGroup && tooltipLabel && motionTooltipTextKey != null)
		{
			tooltipLabel.text = Localization.Get(motionTooltipTextKey);
			tooltipGroup.SetActive(true);
			tooltipLabel.enabled = true;
		}
		else
		{
			if (tooltipGroup)
				tooltipGroup.SetActive(false);
			if (tooltipLabel)
				tooltipLabel.enabled = false;
		}
		
		// Update reads hotspot every frame in motion mode, so one is created from the box collider
		// if none was assigned.
		if (!hotspot)
			InstantiateHotspot();
		
		// The same sprite may serve both modes, so it is hidden only when it differs from the
		// motion background.
		if (touchBackgroundSprite && touchBackgroundSprite != motionBackgroundSprite)
			touchBackgroundSprite.enabled = false;
		if (motionBackgroundSprite)
			motionBackgroundSprite.enabled = true;
		if (motionSpriteToFill)
			motionSpriteToFill.enabled = true;
    }
	
	/// <summary>
	/// Builds the gauge overlay as a child that copies the background's transform, atlas, sprite
	/// and size. It sits one depth above the background so it draws on top. It is Radial360,
	/// inverted and starts at fillAmount 0; Update then drives it as _charge / _chargeTotal.
	/// </summary>
	void InstantiateSpriteToFill()
	{
		GameObject go = new GameObject();
		go.transform.parent = transform;
		go.transform.position = motionBackgroundSprite.transform.position;
		go.transform.rotation = motionBackgroundSprite.transform.rotation;
		go.transform.localScale = Vector3.one;
		go.name = "SpriteToFillGO";
		go.layer = gameObject.layer;
		motionSpriteToFill = go.AddComponent<UISprite>();
		motionSpriteToFill.color = motionFillingColor;
		motionSpriteToFill.width = motionBackgroundSprite.width;
		motionSpriteToFill.height = motionBackgroundSprite.height;
		motionSpriteToFill.atlas = motionBackgroundSprite.atlas;
		motionSpriteToFill.spriteName = motionBackgroundSprite.spriteName;
		motionSpriteToFill.type = UIBasicSprite.Type.Filled;
		motionSpriteToFill.fillDirection = UIBasicSprite.FillDirection.Radial360;
		motionSpriteToFill.invert = true;
		motionSpriteToFill.fillAmount = 0;
		motionSpriteToFill.depth = motionBackgroundSprite.depth + 1;
	}
	
	/// <summary>
	/// Mirror of InitAsMotionButton: shows the touch group and background and hides the motion
	/// sprites, leaving the hotspot untouched.
	/// </summary>
	internal virtual void InitAsTouchButton()
	{
		if (touchGroup)
			touchGroup.SetActive(true);
		
		if (motionGroup)
			motionGroup.SetActive(false);
		
		if(touchBackgroundSprite)
			_baseColor = touchBackgroundSprite.color;
		
		if (tooltipGroup && tooltipLabel && touchTooltipTextKey != null)
		{
			tooltipLabel.text = Localization.Get(touchTooltipTextKey);
			tooltipGroup.SetActive(true);
			tooltipLabel.enabled = true;
		}
		else
		{
			if (tooltipGroup)
				tooltipGroup.SetActive(false);
			if (tooltipLabel)
				tooltipLabel.enabled = false;
		}
		
		if (touchBackgroundSprite)
			touchBackgroundSprite.enabled = true;
		if (motionBackgroundSprite && motionBackgroundSprite != touchBackgroundSprite)
			motionBackgroundSprite.enabled = false;
		if (motionSpriteToFill)
			motionSpriteToFill.enabled = false;
    }

    protected virtual void Update()
    {
        if ((behaviour == EButtonBehaviour.ClickAndRumble || behaviour == EButtonBehaviour.RumbleOnly) &&
            Main.instance.input.isMotionInput)
        {
            // Update gauge
            if (!triggerOnlyOnce || !_didTrigger)
            {
                // Stays true unless some freezing hotspot is Triggering; null entries are skipped.
                bool freezingHotSpotsStatus = true;
                if (freezingHotSpots != null)
                {
                    foreach(HotSpot h in freezingHotSpots)
                    {
                        if (h != null)
                        {
                            if (h.HotSpotStatus == HotSpot.EHotSpotState.Triggering)
                            {
                                freezingHotSpotsStatus = false;
                                break;
                            }
                        }
                    }
                }
				
                // Charging branch: the own hotspot is triggering and no freezing hotspot is
                // active.
                if (hotspot.HotSpotStatus == HotSpot.EHotSpotState.Triggering &&
					freezingHotSpotsStatus)
				{
					// After 0.5 s of accumulated triggering the event is broadcast once, or every
					// frame when onRumbleEventSpam is set. The once-flag clears only on enable or
					// disable.
					if (isUsingRumbleDetectionEvent)
					{
						if (isIgnoringTimescale)
							onRumbleDetectedTimer += Time.unscaledDeltaTime;
						else
							onRumbleDetectedTimer += Time.deltaTime;
						
						if (onRumbleDetectedTimer > virtualOnRumbleDetectedTimer)
						{
							if (!onRumbleEventAlreadyBroadcasted || onRumbleEventSpam)
							{
								onRumbleEventAlreadyBroadcasted = true;
								BKEventParameter bkEvent = new BKEventParameter();
								bkEvent.sender = this;
								bkEvent.strArg = onRumbleDetectedStrArg;
								bkEvent.type = onRumbleDetectedEventType;
								// An empty sound name skips playback, but the event is still
								// broadcast.
								if (onRumbleDetectedSoundToPlay.Length > 0)
									Main.instance.sound.PlaySoundWithName(onRumbleDetectedSoundToPlay);
								BKMessageManager.Instance.Broadcast(onRumbleDetectedEventKey, bkEvent);
							}
						}
					}
				
                    // Animate the elements of the button
                    transform.localScale = Vector3.Lerp(Vector3.one, new Vector3(3f, 3f, 3f), 0.1f);
                    
                    // charging
                    if (_charge < _chargeTotal)
                    {
						// With isIgnoringTimescale the gauge still fills while Time.timeScale is
						// 0, because unscaledDeltaTime keeps advancing.
						if (isIgnoringTimescale)
							_charge += Time.unscaledDeltaTime * _chargeRate;
						else
							_charge += Time.deltaTime * _chargeRate;
					}
                    else
                    {
                        // Full gauge: the charge, scale and fill are reset and the hotspot goes
                        // Unavailable. The button then fires once per fill until auto-repeat or
                        // re-enabling makes the hotspot Available again.
                        ResetHotspot(false);
                        if (motionIsAutoRepeating)
                        {
                            _autoRepeatTimeRemaining = motionAutoRepeatDelay;
                        }
                        // Set so OnClick accepts this call for a RumbleOnly button; OnClick clears
                        // it afterwards.
                        _isTriggeringByHotspot = true;
                        OnClick();
                    }

                }
                else if (hotspot.HotSpotStatus == HotSpot.EHotSpotState.Available ||
						!freezingHotSpotsStatus)
				{
                    // discharging
                    if (_charge > 0)
                    {
						// Drains by _chargeRate per second, so a full gauge of 5 empties in 1.25
						// s. Once the charge is at or below 0, the scale instead eases back toward
						// one.
						if (isIgnoringTimescale)
                    		_charge -= Time.unscaledDeltaTime * _chargeRate;
						else
							_charge -= Time.deltaTime * _chargeRate;
                    }
                    else
                    {
                        // scaling back to normal
                    	transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, 0.1f);
                    }
						
					// With spam on, the event is also sent every frame during draining while
					// _charge exceeds 0.5, which at rate 4 means more than 0.125 s of charge
					// remains.
					if(isUsingRumbleDetectionEvent && onRumbleEventSpam && _charge > virtualOnRumbleDetectedTimer)
					{
						BKEventParameter bkEvent = new BKEventParameter();
						bkEvent.sender = this;
						bkEvent.strArg = onRumbleDetectedStrArg;
						bkEvent.type = onRumbleDetectedEventType;
						if (onRumbleDetectedSoundToPlay.Length > 0)
							Main.instance.sound.PlaySoundWithName(onRumbleDetectedSoundToPlay);
						BKMessageManager.Instance.Broadcast(onRumbleDetectedEventKey, bkEvent);
					}
                }
            }
            
            // Counted with scaled Time.deltaTime whatever isIgnoringTimescale says. When it drops
            // below zero the hotspot is made Available once, and the negative value stops any
            // further countdown.
            if (_autoRepeatTimeRemaining > 0)
            {
                _autoRepeatTimeRemaining -= Time.deltaTime;
                if (_autoRepeatTimeRemaining < 0)
                {
                    //it's time for an auto-repeat: make the hotspot available again
                    hotspot.HotSpotStatus = HotSpot.EHotSpotState.Available;
                }
            }

            // Update the gauge
            if (motionSpriteToFill)
				motionSpriteToFill.fillAmount = _charge / _chargeTotal;
        }
    }

    protected override void OnClick()
    {
        // Only the call made by Update after it sets _isTriggeringByHotspot gets past this check
        // for a RumbleOnly button.
        if (behaviour == EButtonBehaviour.RumbleOnly)
        {
            // At this point, if the EB is not triggering, we don't send the event,
            // that way we stop button spam, and lock until it's released and activated      
            if (_isTriggeringByHotspot == false)
            {
                return;
            }
        }
        base.OnClick();
        // Cleared after the base click, so the next ordinary click is refused again.
        _isTriggeringByHotspot = false;
    }   

    void InstantiateHotspot()
    {
		// Adds a Rumbly HotSpot bounded by the box collider, using hotspotCamera and
		// _triggeringActivity, and starts it Available. Initialize is called only after all fields
		// are set.
		hotspot = gameObject.AddComponent<HotSpot>();
		hotspot.HotSpotGenre = HotSpot.EHotSpotGenre.Rumbly;
		hotspot.HotSpotStatus = HotSpot.EHotSpotState.Available;
		hotspot.BoundsProcessingType = HotSpot.EBoundsProcessingType.UseBoxCollider;
		hotspot.CameraUsed = hotspotCamera;
		hotspot.super = _triggeringActivity;
        hotspot.Initialize();
    }
    
    /// <summary>
    /// Clears the gauge, restores _baseScale and zeroes the hotspot's subs and supe values; the
    /// overload below also sets the hotspot state.
    /// </summary>
    protected virtual void ResetHotspot()
    {
        _charge = 0;
        transform.localScale = _baseScale;
        
        if (motionSpriteToFill)
            motionSpriteToFill.fillAmount = 0;
        hotspot.subs = 0f;
        hotspot.supe = 0f;
    }
    
    protected virtual void ResetHotspot(bool isAvailable)
    {
        ResetHotspot();

        if (isAvailable)
        {
            hotspot.HotSpotStatus = HotSpot.EHotSpotState.Available;
        }
        else
        {
			hotspot.HotSpotStatus = HotSpot.EHotSpotState.Unavailable;
        }
    }
    
    protected override void OnEnable()
    {
        base.OnEnable();

        SwitchToEnabledMode();
        if (hotspot)
        {
            // Guarded because ResetHotspot dereferences hotspot, which exists only in motion mode
            // or when one was assigned.
            ResetHotspot(true);
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        SwitchToDisabledMode();
    }

    protected virtual void SwitchToEnabledMode()
    {
		// Rumble-event state and _didTrigger are reset here and in SwitchToDisabledMode, so each
		// enable or disable starts a fresh 0.5 s count.
		onRumbleDetectedTimer = 0;
		onRumbleEventAlreadyBroadcasted = false;
		_didTrigger = false;
		
        if (GetComponent<UIButtonScale>() != null)
            GetComponent<UIButtonScale>().enabled = true;
        
        transform.localScale = _baseScale;
        
        // Only Loop and PingPong tweeners are switched; one-shot tweens keep their state.
        UITweener[] tweeners = GetComponentsInChildren<UITweener>();
        foreach (UITweener tweener in tweeners)
        {
            if (tweener.style == UITweener.Style.Loop || tweener.style == UITweener.Style.PingPong)
                tweener.enabled = true;
            
        }
        
        // Branches on behaviour, not on the mode Awake picked, so a ClickAndRumble button shown in
        // touch mode recolors motionBackgroundSprite.
        if(behaviour == EButtonBehaviour.Click)
        {
            if(touchBackgroundSprite)
                touchBackgroundSprite.color = _baseColor;
        }
        else
        {
            if(motionBackgroundSprite)
                motionBackgroundSprite.color = _baseColor;
	
			if (hotspot)
			{
	            hotspot.HotSpotStatus = HotSpot.EHotSpotState.Available;
				hotspot.enabled = true;
			}
        }
    }

    /// <summary>
    /// Inverse of SwitchToEnabledMode: it applies disabledColor, turns tweeners and UIButtonScale
    /// off, and makes the hotspot Unavailable and disabled.
    /// </summary>
    protected virtual void SwitchToDisabledMode()
    {		
		onRumbleDetectedTimer = 0;
		onRumbleEventAlreadyBroadcasted = false;
		_didTrigger = false;
		
        if (GetComponent<UIButtonScale>() != null)
            GetComponent<UIButtonScale>().enabled = false;
        
        transform.localScale = _baseScale;
        
        UITweener[] tweeners = GetComponentsInChildren<UITweener>();
        foreach (UITweener tweener in tweeners)
        {
            if (tweener.style == UITweener.Style.Loop || tweener.style == UITweener.Style.PingPong)
                tweener.enabled = false;
        }
        
        if(behaviour == EButtonBehaviour.Click)
        {
            if(touchBackgroundSprite)
                touchBackgroundSprite.color = disabledColor;
        }
        else
        {
            if(motionBackgroundSprite)
                motionBackgroundSprite.color = disabledColor;

			if (hotspot)
			{
            	hotspot.HotSpotStatus = HotSpot.EHotSpotState.Unavailable;
				hotspot.enabled = false;
			}
        }
    }
	
	protected override void BroadcastEvent(BKEventParameter args)
	{
		base.BroadcastEvent(args);
	}
}
