/*
 * Play state for a single human player in gestural tennis. Only throw messages reach the base play
 * logic. When the ball goes out or bounces twice, it places the fault arrow there and shows
 * floating text above that spot.
 */
using UnityEngine;

/// <summary>
/// Soloplay state is run when there is only One human player for gestural tennis.
/// </summary>
class SoloPlayState : TennisPlayState
{	
	#region IStateAdvanced implementation

	internal override int UpdateState ()
	{
		return base.UpdateState ();
	}

	
	internal override void	ReceiveMessage(BKEventParameter a_args)
	{
		// Any message whose parameter is not _throwMessage is dropped.
		if(a_args.parameter.Equals(_throwMessage))
			base.ReceiveMessage(a_args);
	}
	
	#endregion
	
	internal override void	ReceiveOutMessage(BKEventParameter a_args)
	{
		HitLineOutData data = a_args.parameter as HitLineOutData;
		faultArrow.transform.position = data.position;
		faultArrow.SetActive(true);
		
		// Only Out gets the literal "Out"; every other hit type shows the localized second-bounce
		// text.
		string text = (data.hitType == EBallHitType.Out) ? "Out" : Localization.Get("GAME_SECOND_BOUNCE");
		
		Display(text, data.position);
	}
	
	private void Display(string text, Vector3 faultPos)
	{
		GameObject floatingText = gameMode.ftPrefab;
		float dist = Vector3.Distance(faultPos, cameraManager.transform.position);
		
		Vector3 offset = Vector3.up * 3f;
		
		GameObject bangPrefab = Main.instance.ui.popupManager.worldFloatingTextManager.AddWorldFloatingText(text, faultPos + offset, floatingText);
		// The fixed rotation turns the text toward the match camera, and the character size grows
		// with camera distance so the text reads the same: 20 units away gives 0.2.
		bangPrefab.transform.rotation = Quaternion.Euler(new Vector3(35f, -90f, 0f));
		bangPrefab.GetComponent<TextMesh>().characterSize = dist * 0.01f;
	}
}
