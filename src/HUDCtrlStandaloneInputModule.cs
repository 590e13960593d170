/*
 * Extends the standalone input module so that, after each Process, an empty selection is replaced
 * by the last non-null one; ResetPreviousSelectedGameObject clears that memory so a deselection
 * sticks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HUDCtrlStandaloneInputModule : StandaloneInputModule
{
	GameObject prevSelectedGameObject;

	/// <summary>
	/// 選択していたオブジェクトを保持しているのをクリアする
	/// </summary>
	public void ResetPreviousSelectedGameObject()
	{
		prevSelectedGameObject = null;
	}

	override public void Process()
	{
		base.Process();

		// マウスによるオブジェクトの選択を行った時は、そのオブジェクトの参照を保持する
		if( eventSystem.currentSelectedGameObject != null )
		{
			prevSelectedGameObject = eventSystem.currentSelectedGameObject;
		}
		else if( prevSelectedGameObject != null )
		{
			// ECで直接選択を行った場合は、前回選択していたオブジェクトを指すようにする
			eventSystem.SetSelectedGameObject( prevSelectedGameObject );
		}
	}
}
