/*
 * Stages a family walk on event map 8. The child waits at (4, 4) while the partner and player
 * stand at event position 3, and the camera scrolls toward the child. The adults are then set near
 * the child's row and run toward it, and two partner-dependent dialogue runs play. Setup repeats
 * the arg_f check used by the other chapter scenes, and the scene ends by setting the time to 9, 0
 * and releasing both loaded characters.
 */
using Message;
using UnityEngine;

public class CH06_014 : CH06_Common
{
	BlgCharController m_child;
	BlgCharController m_partner;
	int	m_partnerId;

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
		// An arg_f of 1 takes the partner from arg_c and sets up the flags and, if missing, a
		// first child; any other value uses the current partner.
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
			}

			EventManager.GetInstance().ResetFlag( 1918 );
		}

		SB_LoadEventMapData( 8,delegate()
		{
			m_child = SB_LoadChild();
			SB_SetChara( m_child , new Vector2( 4f , 4f ) , 270 );
			SB_SetEmotion( m_child , 3 , true );

			m_partner = SB_LoadChara( m_partnerId , true );

			// The partner sits 1f away from the player at the same event position 3.
			SB_SetCharaEventPos( m_partner , 3 , 1f , 0 , 0 , true );
			SB_SetCharaEventPos( m_player , 3 , 0 , 0 , 0 , true );

			SB_SetEventCamera( true , new Vector2( 17f , 11f ) , true , true , true );
		});
	}

	void SetEventAct()
	{
		SetScriptAction( FadeIn );

		SetScriptAction( Action_00 );
		SetScriptAction( WaitTime_01 );

		SetScriptAction( Action_01 );

		SetScriptAction( Action_02 );
		SetScriptAction( WaitTime_01 );

		SetScriptAction( Action_03 );
		SetScriptAction( WaitTime_005 );

		SetScriptAction( Action_04 );
		SetScriptAction( Action_05 );
		SetScriptAction( WaitTime_001 );

		SetScriptAction( Talk_00 );

		SetScriptAction( Action_10 );
		SetScriptAction( WaitTime_001 );

		SetScriptAction( Talk_10 );
		SetScriptAction( SB_FadeOutEv );

		SetScriptAction( SetEndEvent );
		SetScriptAction( FadeIn );
	}

	void Action_00()
	{
		SB_SetEmotion( m_partner , 2 , false );
		SB_SetEmotion( m_player , 2 , true );
	}

	void Action_01()
	{
		SB_SetEmotion( m_partner , 5 , true );
		SB_SetEmotion( m_player , 5 , true );

		SB_CharaCtrl_TURN( m_partner , 180 , 0.3f , false , true );
		SB_CharaCtrl_TURN( m_player , 90 , 0.3f , true , true );
	}

	void Action_02()
	{
		SB_CharaCtrl_NPC_MOTION( m_partner , 10 , false );
		SB_CharaCtrl_NPC_MOTION( m_player , 10 , false );
	}

	void Action_03()
	{
		SB_SetCameraScroll( new Vector2( 7.5f , 5.5f ) , 2 , true , true );
	}


	/// <summary>
	/// Partner and player are set directly at (14, 4) and (14, 3), one row apart, and BGM 12
	/// starts. Action_05 then runs them to x 8 on those same rows while the child walks to (6, 4).
	/// </summary>
	void Action_04()
	{
		SB_PlayBgm( 12 , 2 );

		SB_SetChara( m_partner , new Vector2( 14f , 4f ) , 270 );
		SB_SetChara( m_player , new Vector2( 14f , 3f ) , 270 );

		SB_SetEmotion( m_child , 2 , true );
		SB_CharaCtrl_TURN( m_child , m_partner , 0.5f , true );
	}

	void Action_05()
	{
		SB_CharaCtrl_WALK( m_child , new Vector2( 6f , 4f ) , 2f , false );

		SB_CharaCtrl_RUN( m_partner , new Vector2( 8f , 4f ) , 5f , true );
		SB_CharaCtrl_RUN( m_player , new Vector2( 8f , 3f ) , 5f , false );
	}


	void Talk_00()
	{
		// Dialogue run by partner id 9 to 18; unlisted ids keep 1836, which is partner 9's value.
		// Partner 15, for example, gives 1881.
		int evid = 1836;

		if( m_partnerId == 9 )
		{
			evid = 1836;
		}
		else if( m_partnerId == 10 )
		{
			evid = 1843;
		}
		else if( m_partnerId == 11 )
		{
			evid = 1850;
		}
		else if( m_partnerId == 12 )
		{
			evid = 1857;
		}
		else if( m_partnerId == 13 )
		{
			evid = 1865;
		}
		else if( m_partnerId == 14 )
		{
			evid = 1873;
		}
		else if( m_partnerId == 15 )
		{
			evid = 1881;
		}
		else if( m_partnerId == 16 )
		{
			evid = 1889;
		}
		else if( m_partnerId == 17 )
		{
			evid = 1898;
		}
		else if( m_partnerId == 18 )
		{
			evid = 1907;
		}

		SetEvenTable( evid );
	}

	void Action_10()
	{
		SB_CharaCtrl_WALK( m_partner , new Vector2( 7f , 4f ) , 2f , true );
		SB_CharaCtrl_TURN( m_player , m_child , 0.4f , false );
	}

	void Talk_10()
	{
		// Each id here lies 4 or 5 above its Talk_00 counterpart: partner 9 goes from 1836 to
		// 1840, and partner 18 from 1907 to 1912.
		int evid = 1840;

		if( m_partnerId == 9 )
		{
			evid = 1840;
		}
		else if( m_partnerId == 10 )
		{
			evid = 1847;
		}
		else if( m_partnerId == 11 )
		{
			evid = 1854;
		}
		else if( m_partnerId == 12 )
		{
			evid = 1861;
		}
		else if( m_partnerId == 13 )
		{
			evid = 1869;
		}
		else if( m_partnerId == 14 )
		{
			evid = 1877;
		}
		else if( m_partnerId == 15 )
		{
			evid = 1885;
		}
		else if( m_partnerId == 16 )
		{
			evid = 1893;
		}
		else if( m_partnerId == 17 )
		{
			evid = 1903;
		}
		else if( m_partnerId == 18 )
		{
			evid = 1912;
		}

		SetEvenTable( evid );
	}

	void SetEndEvent()
	{
		m_child.Release();
		m_partner.Release();

		// The time is set to 9, 0 before the event map data is ended.
		SB_SetTime( 9 , 0 );

		SB_EndEventdMapData( delegate()
		{
			SB_ResetEventCamera( false );
		});
	}
}
