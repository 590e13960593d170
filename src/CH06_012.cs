/*
 * Stages a god handing the player an item on event map 14. The god and player are placed first.
 * Two item sprites then appear with effects and a looping sound, and they are swapped for a third
 * sprite whose id 861 is added to the inventory. _Start registers a fade and SetInitialise, which
 * registers map setup and then the step list in SetEventAct. Sprite, sound and effect handles live
 * in fields so later steps can hide, fade or release what earlier steps started.
 */
using Message;
using UnityEngine;

public class CH06_012 : CH06_Common
{
	BlgCharController m_god;
	BlgSprite m_iteam1;
	BlgSprite m_iteam2;
	BlgSprite m_iteam3;
	/// <summary>
	/// Sound handle from Action_10, kept so Action_22 can fade that same sound out over 1f.
	/// </summary>
	int m_nSe;
	/// <summary>
	/// Effect started in Action_10 at the god's position (9, 8.5); Action_22 releases it and clears
	/// the field.
	/// </summary>
	EffectHandle m_hEffect;

	protected override void _Start()
	{
		SetScriptAction( FadeOut );
		SetScriptAction( SetInitialise );
	}

	void SetInitialise()
	{
		SetScriptAction( SetStartData );
		SetScriptAction( SetEventAct );
	}

	void SetStartData()
	{
		SB_LoadEventMapData( 14,delegate()
		{
			m_god = SB_LoadChara( 28 , true );

			SB_SetChara( m_god , new Vector2( 9f , 8.5f ) , 0 );

			SB_SetChara( m_player , new Vector2( 9f , 5.5f ) , 180 );
			SB_SetEventCamera( true , new Vector2( 9f , 7.5f ) , true , true , true );
		});
	}

	void SetEventAct()
	{
		SetScriptAction( FadeIn );

		SetScriptAction( Talk_00 );
		SetScriptAction( Action_10 );
		SetScriptAction( WaitTime_01 );

		SetScriptAction( Action_11 );
		SetScriptAction( WaitTime_01 );

		SetScriptAction( Talk_10 );
		SetScriptAction( Action_20 );
		SetScriptAction( WaitTime_01 );

		SetScriptAction( Action_21 );
		SetScriptAction( WaitTime_01 );

		SetScriptAction( Action_22 );
		SetScriptAction( Action_23 );
		SetScriptAction( WaitTime_02 );

		SetScriptAction( Talk_20 );
		SetScriptAction( Action_30 );

		SetScriptAction( SB_FadeOutEvLoadMap );
		SetScriptAction( SetEndEvent );

		SetScriptAction( FadeIn );
	}

	void Talk_00()
	{
		SetEvenTable( 1688 );
	}

	void Action_10()
	{
		m_iteam1 = SB_CreateMapSpriteItem( 860 , new Vector2( 8f , 7f ) , 0.3f , 0 , false );
		m_iteam2 = SB_CreateMapSpriteItem( 862 , new Vector2( 10f , 7f ) , 0.3f , 0 , false );

		SB_CharaCtrl_NPC_MOTION( m_god , 11 , false );

		SB_SetMapEffect( 9f , 7f , 85 , ( - 0.5f ) );
		m_nSe = SB_PlaySe( 83 );
		m_hEffect = SB_SetMapEffect( 9f , 8.5f , 42 , ( - 0.5f ) );
	}

	void Action_11()
	{
		SB_PlaySe( 133 );
		SB_SetMapEffect( 9f , 7f , 86 , ( - 0.5f ) );
	}

	void Talk_10()
	{
		SetEvenTable( 1693 );
	}

	void Action_20()
	{
		SB_PlaySe( 100 );
		SB_SetMapEffect( 9f , 7f , 87 , ( - 0.5f ) );
	}

	void Action_21()
	{
		SB_HideMapSprite( m_iteam1 , true , false  , 0.6f );
		SB_HideMapSprite( m_iteam2 , true , false  , 0.6f );

		// Placed at (9, 7), midway between the two sprites hidden just above and on the spot where
		// Action_10, Action_11 and Action_20 played their effects.
		m_iteam3 = SB_CreateMapSpriteItem( 861 , new Vector2( 9f , 7f ) , 0.3f , 0 , false );
	}

	void Action_22()
	{
		SB_FadeOutSe( m_nSe , 1f );
		SB_CharaCtrl_STAY( m_god , false );

		m_hEffect.Release();
		m_hEffect = null;
	}

	void Action_23()
	{
		SB_HideMapSprite( m_iteam3 , true , false  , 0.6f );
		// The item added uses the same id 861 as the sprite created in Action_21 and hidden just
		// above.
		SB_AddItem( 861 , 1 , true , false );
	}

	void Talk_20()
	{
		SetEvenTable( 1696 );
	}


	void Action_30()
	{
		SB_SetEmotion( m_god , 8 , true );
		SB_CharaCtrl_RUN( m_player , new Vector2( 9f , 2f ) , 6f , false );
	}

	void SetEndEvent()
	{
		// Every sprite created earlier is released here, including the ones already hidden; after
		// map 6 loads, the player is placed at (21.5, 26).
		m_god.Release();

		SB_ReleaseMapSprite(m_iteam1 );
		SB_ReleaseMapSprite(m_iteam2 );
		SB_ReleaseMapSprite(m_iteam3 );

		SB_EndEventdMapData( 6 , delegate()
		{
			SB_SetChara( m_player , new Vector2( 21.5f , 26f ) , 0 );
			SB_ResetEventCamera( false );
		});
	}
}
