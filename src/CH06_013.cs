/*
 * Stages the child's birth on event map 8: the partner and the child are present, a sprite of item
 * 861 appears with an effect and a sound, and the child model is replaced during a flash. Setup
 * first settles the partner id and, when arg_f is 1, the story flags and the first child. The act
 * list then walks the player in, plays two partner-dependent dialogue runs and ends on a sleep
 * fade, with EndEventProcess setting the player to sleep.
 */
using Message;
using UnityEngine;

public class CH06_013 : CH06_Common
{
	BlgCharController m_child;
	BlgCharController m_partner;
	int	m_partnerId;

	BlgSprite m_iteam;
	int	m_nchildId;

	int	m_nSech;

	protected override void _Start()
	{
		SetScriptAction( SB_FadeOutMapChange );
		SetScriptAction( SetInitialise );
	}

	void SetInitialise()
	{
		SetScriptAction( SetStartData );
		SetScriptAction( SetEventAct );
	}

	void SetStartData()
	{
		// When arg_f is 1, the partner comes from arg_c and flags 183, 160 and 1918 are set
		// directly; if no first child exists yet, one is added as NPC 6 at growth level 4 and
		// given cloth 1. Any other arg_f reads the current partner.
		if( arg_f != 1 )
		{
			m_partnerId = EventManager.GetInstance().GetPartnerID();
		}
		else
		{
			m_partnerId = arg_c;

			EventManager.GetInstance().SetFlagValue( 183 , 2 );
			EventManager.GetInstance().SetFlag( 160 );

			if( EventManager.GetInstance().GetFirstChildID() == 0 )
			{
				SaveDataManager.GetInstance().GetSaveData().m_eventParamData.AddNPC( 6 );
				EventManager.GetInstance().SetChildGrowthLevel( 4 );

				m_nchildId	= EventManager.GetInstance().GetFirstChildID();
				SB_SetCharaCloth( m_nchildId , 1 , false );
			}

			EventManager.GetInstance().ResetFlag( 1918 );
		}

		// Read after the optional creation above, so it holds the new child's id when one was just
		// added.
		m_nchildId	= EventManager.GetInstance().GetFirstChildID();

		SB_LoadEventMapData( 8,delegate()
		{
			m_child = SB_LoadChild();

			SB_SetCharaEventPos( m_child , 8 , 0 , 0 , -1 , true );
			SB_SetCharaEffectEx( m_child , 65 , true , false );

			m_partner = SB_LoadChara( m_partnerId , true );
			SB_SetChara( m_partner , new Vector2( 18f , 9.8f ) , 0 );

			SB_SetChara( m_player , new Vector2( 16f , 4f ) , 180 );
			// The player starts hidden at (16, 4); Action_00 shows them and walks them to (16, 8).
			SB_SetHide( m_player , true , true );

			SB_SetEventCamera( true , new Vector2( 19f , 10.3f ) , true , true , true );

			SB_PlayBgm( 14 , 0 );
		});
	}

	void SetEventAct()
	{
		SetScriptAction( FadeIn );

		SetScriptAction( Action_00 );
		SetScriptAction( Action_01 );
		SetScriptAction( WaitTime_01 );

		SetScriptAction( Talk_00 );

		SetScriptAction( Action_09 );
		SetScriptAction( Action_10 );
		SetScriptAction( WaitTime_01 );

		SetScriptAction( Action_11 );
		SetScriptAction( WaitTime_005 );

		SetScriptAction( Action_12 );
		SetScriptAction( WaitTime_04 );

		SetScriptAction( Action_12_1 );
		SetScriptAction( WaitTime_03 );

		SetScriptAction( SB_FlashOutEv );

		SetScriptAction( Action_13 );
		SetScriptAction( SB_FlashIn );
		SetScriptAction( WaitTime_02 );

		SetScriptAction( Talk_10 );

		SetScriptAction( SB_FadeOutSleep );
		SetScriptAction( SetEndEvent );
	}

	void Action_00()
	{
		SB_SetHide( m_player , false , false );
		SB_CharaCtrl_WALK( m_player , new Vector2( 16f , 8f ) , 2f , true );
	}

	void Action_01()
	{
		SB_SetEmotion( m_partner , 2 , true );
		SB_CharaCtrl_TURN( m_partner , m_player , 0.5f , true );
	}

	void Talk_00()
	{
		// Picks the dialogue run for partners 9 to 18; any other id keeps the default 1704, which
		// is partner 9's value. Partner 12, for example, gives 1743.
		int evid = 1704;

		if( m_partnerId == 9 )
		{
			evid = 1704;
		}
		else if( m_partnerId == 10 )
		{
			evid = 1717;
		}
		else if( m_partnerId == 11 )
		{
			evid = 1730;
		}
		else if( m_partnerId == 12 )
		{
			evid = 1743;
		}
		else if( m_partnerId == 13 )
		{
			evid = 1757;
		}
		else if( m_partnerId == 14 )
		{
			evid = 1770;
		}
		else if( m_partnerId == 15 )
		{
			evid = 1785;
		}
		else if( m_partnerId == 16 )
		{
			evid = 1799;
		}
		else if( m_partnerId == 17 )
		{
			evid = 1812;
		}
		else if( m_partnerId == 18 )
		{
			evid = 1825;
		}

		SetEvenTable( evid );
	}

	void Action_09()
	{
		SB_SetCameraScroll( new Vector2( 19f , 9.8f ) , 0.5f , true , false );

		SB_CharaCtrl_TURN( m_player , 270 , 0.5f , true , true );
		SB_CharaCtrl_TURN( m_partner , 0 , 0.5f , false , true );
	}


	void Action_10()
	{
		SB_CharaCtrl_MOTION( m_player , 63 , false );
	}

	void Action_11()
	{
		m_iteam = SB_CreateMapSpriteItem( 861 , new Vector2( 17f , 9.5f ) , 0.3f , 0 , true );
		SB_SetMapEffect( 18f , 8.5f , 93 , ( - 0.5f ) );

		// Kept so Action_12_1 can fade this sound out over 3f once the second sound starts.
		m_nSech = SB_PlaySe( 83 );
	}

	void Action_12()
	{
	}

	void Action_12_1()
	{
		SB_PlaySe( 100 );
		SB_FadeOutSe( m_nSech , 3f);
	}

	void Action_13()
	{
		// Runs between SB_FlashOutEv and SB_FlashIn. The child is released, its cloth is set to 0,
		// and it is then loaded again and put back at event position 8, the same spot SetStartData
		// used.
		m_child.Release();

		SB_HideMapSprite( m_iteam , true , false  , 0.6f );

		SB_SetCharaCloth( m_nchildId , 0 , false );
		m_child = SB_LoadChild();
		SB_SetCharaEventPos( m_child , 8 , 0 , 0 , -1 , true );
	}

	void Talk_10()
	{
		// Same lookup as Talk_00 for the second dialogue run; partner 13, for example, gives 1764.
		int evid = 1711;

		if( m_partnerId == 9 )
		{
			evid = 1711;
		}
		else if( m_partnerId == 10 )
		{
			evid = 1724;
		}
		else if( m_partnerId == 11 )
		{
			evid = 1737;
		}
		else if( m_partnerId == 12 )
		{
			evid = 1751;
		}
		else if( m_partnerId == 13 )
		{
			evid = 1764;
		}
		else if( m_partnerId == 14 )
		{
			evid = 1777;
		}
		else if( m_partnerId == 15 )
		{
			evid = 1792;
		}
		else if( m_partnerId == 16 )
		{
			evid = 1806;
		}
		else if( m_partnerId == 17 )
		{
			evid = 1818;
		}
		else if( m_partnerId == 18 )
		{
			evid = 1831;
		}

		SetEvenTable( evid );
	}

	void SetEndEvent()
	{
		m_child.Release();
		m_partner.Release();

		SB_ReleaseMapSprite(m_iteam);

		SB_EndEventdMapData( delegate()
		{
			SB_ResetEventCamera( false );
		});
	}

	public override void EndEventProcess()
	{
	    // Overrides the base end step with a single SB_PlayerSetSleeping call, matching the
	    // SB_FadeOutSleep step that closes SetEventAct.
	    SB_PlayerSetSleeping();
	}
}
