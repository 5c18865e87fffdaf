namespace StreamGame.Technologies
{
	/// <summary>
	/// Base of the optional TechnologyScripts.TechnologyScript_&lt;id&gt; classes that
	/// Technology looks up by id; a technology without one has a null Script.
	/// </summary>
	public abstract class TechnologyScript : Script
	{
	}
}
