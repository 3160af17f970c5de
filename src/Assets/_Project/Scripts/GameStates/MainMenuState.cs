/// <summary>
/// State whose entry returns the app to the main menu.
/// </summary>
class MainMenuState : AGameState
{
	internal override int	stateId { get { return 2011; } }
	
	internal override void	Enter()
	{
		base.Enter();
		Main.instance.logic.BackToMenu();
	}
}
