/*
 * Fades out, then runs SetFlagData, which queues the fade-in from inside its own run so it follows
 * the fade-out.
 */
using UnityEngine;

[ScriptAttribute(15003)]
public class System_MoningSetUpFlag : ScriptBase
{
	
	public System_MoningSetUpFlag(){
	}
	
	protected override void _Start(){
		
		//	フェードアウト
		this.SetScriptAction( FadeOut );
		
		this.SetScriptAction( SetFlagData );
	}
	
	//	フラグセット後
	void SetFlagData(){
		
		//	フェードイン
		this.SetScriptAction( FadeIn );
	}
}
