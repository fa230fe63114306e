/*
 * Stand-in for the game engine's UI text (not the engine itself): it holds its string.
 */
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
