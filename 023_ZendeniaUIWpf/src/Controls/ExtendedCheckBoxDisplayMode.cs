/*
 * Four display modes, each naming an order of true, false and, in two of them, null.
 */
namespace Zendenia.UI.Wpf.Controls
{
	public enum ExtendedCheckBoxDisplayMode
	{
		TrueFalse,
		FalseTrue,
		TrueFalseNull,
		FalseTrueNull
	}
}
