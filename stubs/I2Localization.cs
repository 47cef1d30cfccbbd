/*
 * Stand-in for the I2 Localization package: the Localize component only holds the term that a
 * text shows; no translation is looked up.
 */
namespace I2.Loc
{
	public class Localize : UnityEngine.MonoBehaviour
	{
		public string Term;
	}
}
