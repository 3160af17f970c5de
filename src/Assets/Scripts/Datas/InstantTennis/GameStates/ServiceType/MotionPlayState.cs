/*
 * Solo play for motion input. Each frame it resizes the body stretch area and the two side hit
 * hotspots from the Flap input value, then runs the normal solo play update.
 */
using UnityEngine;

class MotionPlayState : SoloPlayState
{
	public float		bodyPadding = 0.1f;
	public float		minHotspotSize = 0.1f;
	
	protected MotionGameplayPanel		_motionGameplayPanel;
	protected HotSpot					_leftSpot;
	protected HotSpot					_rightSpot;
	
	internal override void Enter()
	{
		base.Enter();
		
		_motionGameplayPanel = Main.instance.ui.panelManager.DisplayPanelWithName("MotionGameplayPanel") as MotionGameplayPanel;
		_leftSpot = _motionGameplayPanel.leftSpot;
		_rightSpot = _motionGameplayPanel.rightSpot;
	}
	
	//update interface to step size
	internal override int	UpdateState()
	{
		float width = Main.instance.input.GetDataValue(EInputAction.Flap);
		// This cap keeps each side hotspot at least minHotspotSize wide. With the defaults,
		// maxWidth is 0.6 and spaceOnSide is then 0.5 - 0.3 - 0.1 = 0.1.
		float maxWidth = 1f - (minHotspotSize*2+bodyPadding*2);
		width = Mathf.Clamp(width, 0.1f, maxWidth);
		
		_motionGameplayPanel.stretchWidth.relativeSize.x = width;
		_motionGameplayPanel.stretchOffset.relativeSize.x = width+bodyPadding*2;
		
		// Example: width 0.4 gives spaceOnSide 0.2, so the left spot sits at x 0.1 and the right
		// one at x 0.9, each 0.2 wide. At the lower clamp of 0.1, each spot is 0.35 wide.
		float spaceOnSide = 0.5f - (width / 2f) - bodyPadding;
		float spaceOnSideDivided = spaceOnSide / 2f;
		
		_leftSpot.position2D.x = spaceOnSideDivided;
		_leftSpot.size.x = spaceOnSide;
		
		_rightSpot.position2D.x = 1f - spaceOnSideDivided;
		_rightSpot.size.x = spaceOnSide;
		return base.UpdateState();
	}
}
