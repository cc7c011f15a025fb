/// <summary>
/// Event sequence whose one step switches the background music to the TalandraRobotBattle track.
/// </summary>
public class SuccessIgnitionButton : DefaultEventSequence 
{
	 
	System.Collections.IEnumerator changeMus()
	{
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/TalandraRobotBattle", true);
		
		yield return null;
	}
}
