/*
 * Stores a tutorial type and a translate state, set together through Set.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour 
{
	public TutorialType Type = TutorialType.None;
	public TranslateState Translate = TranslateState.None;

	public void Set(TutorialType type, TranslateState translate)
	{
		Type = type;
		Translate = translate;
	}
}
