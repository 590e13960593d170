/*
 * Plays a two-part scene. It opens with a family moment on event map 8, and after a fade it moves
 * to a night scene on map 3 where a goddess appears before the player and partner; it ends with
 * the player put to sleep. Dialogue ids come from the partner id. Partner 18 switches on
 * m_isVerze, which changes both which steps SetEventAct registers and what several shared steps
 * do. The child, partner and goddess handles are fields because MapJump_10 releases and reloads
 * characters mid-scene and SetEndEvent releases what remains.
 */
using Message;
using UnityEngine;

public class CH06_015 : CH06_Common
{
	BlgCharController m_goddess;
	BlgCharController m_child;
	BlgCharController m_partner;
	int	m_partnerId;
	/// <summary>
	/// Set only for partner 18 in SetStartData. It is read while SetEventAct registers steps and
	/// inside Action_42, Action_52, Action_60 and Action_61.
	/// </summary>
	bool m_isVerze = false;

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

		// Must be decided here, because SetEventAct, registered after this method in
		// SetInitialise, checks it when choosing which steps to register.
		if( m_partnerId == 18 )
		{
			m_isVerze = true;
		}

		SB_LoadEventMapData( 8,delegate()
		{
			m_child = SB_LoadChild();
			SB_SetChara( m_child , new Vector2( 14 , 7 ) , 270 );

			m_partner = SB_LoadChara( m_partnerId , true );
			SB_SetChara( m_partner , new Vector2( 16 , 7 ) , 90 );

			SB_SetCharaEventPos( m_player , 3 , 0 , 0 , 0 , true );

			SB_SetEventCamera( true , new Vector2( 17f , 8.5f ) , true , true , true );
		});
	}

	void SetEventAct()
	{
		SetScriptAction( FadeIn );

		SetScriptAction( Action_00 );
		SetScriptAction( Talk_00 );
		SetScriptAction( Action_10_0 );
		SetScriptAction( Action_10_1 );
		SetScriptAction( Action_11 );
		SetScriptAction( Action_12 );
		SetScriptAction( Talk_10 );

		SetScriptAction( Action_20 );
		SetScriptAction( Action_21 );
		SetScriptAction( Talk_20 );
		SetScriptAction( WaitTime_01 );

		SetScriptAction( Action_22 );
		SetScriptAction( SB_FadeOutMapChange );

		SetScriptAction( MapJump_10 );
		SetScriptAction( FadeIn );

		SetScriptAction( Talk_30 );
		SetScriptAction( Action_40 );
		SetScriptAction( WaitTime_01 );

		SetScriptAction( Action_41 );
		SetScriptAction( WaitTime_02 );

		SetScriptAction( Action_42 );
		SetScriptAction( Talk_40 );
		SetScriptAction( Action_50 );
		SetScriptAction( WaitTime_01 );

		SetScriptAction( Action_51 );
		SetScriptAction( WaitTime_02 );

		SetScriptAction( Action_52 );
		// Partner 18 gets Action_53 before Talk_50 and Talk_55_verse after Action_61. All other
		// partners get Action_55 and Talk_55 after Talk_50 instead.
		if( m_isVerze )
		{
			SetScriptAction( Action_53 );
		}
		SetScriptAction( Talk_50 );
		if( !m_isVerze )
		{
			SetScriptAction( Action_55 );
			SetScriptAction( Talk_55 );
		}

		SetScriptAction( Action_60 );
		SetScriptAction( Action_61 );
		SetScriptAction( WaitTime_01 );

		if( m_isVerze )
		{
			SetScriptAction( Talk_55_verse );
			SetScriptAction( WaitTime_01 );
		}

		SetScriptAction( SB_FadeOutSleep );
		SetScriptAction( SetEndEvent );
	}

	void Action_00()
	{
		SB_SetEmotion( m_child , 3 , true );
		SB_SetEmotion( m_partner , 3 , true );
	}


	void Talk_00()
	{
		// Maps partners 9 to 18 to the first dialogue run; ids outside that range fall back to
		// 1916, which is partner 9's value. Partner 14, for example, gives 2167.
		int evid = 1916;

		if( m_partnerId == 9 )
		{
			evid = 1916;
		}
		else if( m_partnerId == 10 )
		{
			evid = 1988;
		}
		else if( m_partnerId == 11 )
		{
			evid = 2034;
		}
		else if( m_partnerId == 12 )
		{
			evid = 2076;
		}
		else if( m_partnerId == 13 )
		{
			evid = 2125;
		}
		else if( m_partnerId == 14 )
		{
			evid = 2167;
		}
		else if( m_partnerId == 15 )
		{
			evid = 2212;
		}
		else if( m_partnerId == 16 )
		{
			evid = 2250;
		}
		else if( m_partnerId == 17 )
		{
			evid = 2294;
		}
		else if( m_partnerId == 18 )
		{
			evid = 2337;
		}

		SetEvenTable( evid );
	}

	void Action_10_0()
	{
		SB_CharaCtrl_RUN( m_child , new Vector2( 14 , 1 ) , 6 , true );
	}

	/// <summary>
	/// After running to (14, 1), the child is stopped and hidden. Action_20 shows it again and runs
	/// it back to (14, 7), where SetStartData first placed it.
	/// </summary>
	void Action_10_1()
	{
		SB_CharaCtrl_STAY( m_child , false );
		SB_SetHide( m_child , true , true );

		SB_CharaCtrl_WALK( m_player , new Vector2( 15 , 10 ) , 2 , true );
		SB_CharaCtrl_STAY( m_partner , false );
	}

	void Action_11()
	{
		SB_CharaCtrl_WALK( m_player , new Vector2( 15 , 8 ) , 2 , true );
	}

	void Action_12()
	{
		SB_CharaCtrl_TURN( m_partner , m_player , 0.4f , false );
		SB_CharaCtrl_TURN( m_player , m_partner , 0.4f , true );
	}


	void Talk_10()
	{
		int evid = 1918;

		if( m_partnerId == 9 )
		{
			evid = 1918;
		}
		else if( m_partnerId == 10 )
		{
			evid = 1990;
		}
		else if( m_partnerId == 11 )
		{
			evid = 2036;
		}
		else if( m_partnerId == 12 )
		{
			evid = 2078;
		}
		else if( m_partnerId == 13 )
		{
			evid = 2127;
		}
		else if( m_partnerId == 14 )
		{
			evid = 2169;
		}
		else if( m_partnerId == 15 )
		{
			evid = 2214;
		}
		else if( m_partnerId == 16 )
		{
			evid = 2252;
		}
		else if( m_partnerId == 17 )
		{
			evid = 2296;
		}
		else if( m_partnerId == 18 )
		{
			evid = 2339;
		}

		SetEvenTable( evid );
	}

	void Action_20()
	{
		SB_SetHide( m_child , false , false );
		SB_SetEmotion( m_child , 3 , true );
		SB_CharaCtrl_RUN( m_child , new Vector2( 14 , 7 ) , 6 , true );
	}

	void Action_21()
	{
		SB_CharaCtrl_TURN( m_child , m_partner , 0.3f , false );
		SB_CharaCtrl_TURN( m_partner , m_child , 0.3f , false );
		SB_CharaCtrl_TURN( m_player , m_child , 0.4f , true );
	}

	void Action_22()
	{
		SB_FadeOutEx( 1.2f , false );
	}

	void Talk_20()
	{
		int evid = 1951;

		if( m_partnerId == 9 )
		{
			evid = 1951;
		}
		else if( m_partnerId == 10 )
		{
			evid = 2015;
		}
		else if( m_partnerId == 11 )
		{
			evid = 2057;
		}
		else if( m_partnerId == 12 )
		{
			evid = 2106;
		}
		else if( m_partnerId == 13 )
		{
			evid = 2148;
		}
		else if( m_partnerId == 14 )
		{
			evid = 2193;
		}
		else if( m_partnerId == 15 )
		{
			evid = 2231;
		}
		else if( m_partnerId == 16 )
		{
			evid = 2275;
		}
		else if( m_partnerId == 17 )
		{
			evid = 2318;
		}
		else if( m_partnerId == 18 )
		{
			evid = 2354;
		}

		SetEvenTable( evid );
	}


	void MapJump_10()
	{
		// The first map's characters are released before map 3 loads. m_child is never loaded
		// again, so SetEndEvent releases only the goddess and partner.
		m_child.Release();
		m_partner.Release();

		SB_SetTime( 21 , 0 );

		SB_LoadEventMapData( 3,delegate()
		{
			m_goddess = SB_LoadChara( 29 , true );
			SB_SetChara( m_goddess , new Vector2( 28 , 75 ) , 180 );
			// The goddess waits hidden at (28, 75) until Action_41 shows her.
			SB_SetHide( m_goddess , true , true );

			m_partner = SB_LoadChara( m_partnerId , true );
			SB_SetChara( m_partner , new Vector2( 26 , 76 ) , 180 );

			SB_SetChara( m_player , new Vector2( 27 , 76 ) , 180 );

			SB_SetEventCamera( true , new Vector2( 27f , 79f ) , true , true , true );

			SB_PlayBgm( 18 , 0 );
		});
	}


	void Talk_30()
	{
		int evid = 1957;

		if( m_partnerId == 9 )
		{
			evid = 1957;
		}
		else if( m_partnerId == 10 )
		{
			evid = 2021;
		}
		else if( m_partnerId == 11 )
		{
			evid = 2063;
		}
		else if( m_partnerId == 12 )
		{
			evid = 2112;
		}
		else if( m_partnerId == 13 )
		{
			evid = 2154;
		}
		else if( m_partnerId == 14 )
		{
			evid = 2199;
		}
		else if( m_partnerId == 15 )
		{
			evid = 2237;
		}
		else if( m_partnerId == 16 )
		{
			evid = 2281;
		}
		else if( m_partnerId == 17 )
		{
			evid = 2324;
		}
		else if( m_partnerId == 18 )
		{
			evid = 2360;
		}

		SetEvenTable( evid );
	}

	void Action_40()
	{
		SB_SetCameraScroll( new Vector2( 27f , 77f ) , 2 , true , false );

		// Effect 20 plays at the goddess's spot (28, 75) just before Action_41 shows her;
		// Action_50 repeats it before Action_51 hides her again.
		SB_SetMapEffect( 28 , 75 , 20 , ( - 0.5f ) );
	}

	void Action_41()
	{
		SB_SetHide( m_goddess , false , false );
	}

	void Action_42()
	{
		// Only partner 18 turns toward the goddess; other partners keep the facing of 180 set in
		// MapJump_10.
		if( m_isVerze )
		{
			SB_CharaCtrl_TURN( m_partner , m_goddess , 0.5f , false );
		}
		SB_CharaCtrl_TURN( m_player , m_goddess , 0.5f , true );
	}


	void Talk_40()
	{
		// Only partners 9 and 18 have their own run here; every other id uses 1960.
		int evid = 1960;

		if( m_partnerId == 9 )
		{
			evid = 1960;
		}
		else if( m_partnerId == 18 )
		{
			evid = 2362;
		}

		SetEvenTable( evid );
	}

	void Action_50()
	{
		SB_SetMapEffect( 28 , 75 , 20 , ( - 0.5f ) );
	}

	void Action_51()
	{
		SB_SetHide( m_goddess , true , true );
	}

	void Action_52()
	{
		// Other partners turn to the player; partner 18 instead shows emotion 2 and waits 1f.
		if( !m_isVerze )
		{
			SB_CharaCtrl_TURN( m_partner , m_player , 0.5f , true );
		}
		else
		{
			SB_SetEmotion( m_partner , 2 , true );
			SB_WaitTimeEx( 1f );
		}
	}

	void Action_53()
	{
		SB_CharaCtrl_TURN( m_partner , 180 , 0.5f , true , true );
	}


	void Talk_50()
	{
		int evid = 1978;

		if( m_partnerId == 9 )
		{
			evid = 1978;
		}
		else if( m_partnerId == 10 )
		{
			evid = 2024;
		}
		else if( m_partnerId == 11 )
		{
			evid = 2066;
		}
		else if( m_partnerId == 12 )
		{
			evid = 2115;
		}
		else if( m_partnerId == 13 )
		{
			evid = 2157;
		}
		else if( m_partnerId == 14 )
		{
			evid = 2202;
		}
		else if( m_partnerId == 15 )
		{
			evid = 2240;
		}
		else if( m_partnerId == 16 )
		{
			evid = 2284;
		}
		else if( m_partnerId == 17 )
		{
			evid = 2327;
		}
		else if( m_partnerId == 18 )
		{
			evid = 2383;
		}

		SetEvenTable( evid );
	}

	void Action_55()
	{
		SB_CharaCtrl_TURN( m_player , m_partner , 0.5f , true );
	}


	void Talk_55()
	{
		// The default 1978 is used for any id outside 9 to 17, while partner 9 gets 1980. Partner
		// 18 never reaches this step, because SetEventAct registers it only when m_isVerze is
		// false.
		int evid = 1978;

		if( m_partnerId == 9 )
		{
			evid = 1980;
		}
		else if( m_partnerId == 10 )
		{
			evid = 2026;
		}
		else if( m_partnerId == 11 )
		{
			evid = 2068;
		}
		else if( m_partnerId == 12 )
		{
			evid = 2117;
		}
		else if( m_partnerId == 13 )
		{
			evid = 2159;
		}
		else if( m_partnerId == 14 )
		{
			evid = 2204;
		}
		else if( m_partnerId == 15 )
		{
			evid = 2242;
		}
		else if( m_partnerId == 16 )
		{
			evid = 2286;
		}
		else if( m_partnerId == 17 )
		{
			evid = 2329;
		}

		SetEvenTable( evid );
	}


	void Talk_55_verse()
	{
		// A fixed run, registered only for partner 18.
		int evid = 2385;

		SetEvenTable( evid );
	}


	void Action_60()
	{
		// For other partners, the camera scrolls to (27, 80), both characters turn to 0, and
		// Action_61 walks them to y 74. For partner 18, only the player turns to 180.
		if( !m_isVerze )
		{
			SB_SetCameraScroll( new Vector2( 27f , 80f ) , 3 , true , false );

			SB_CharaCtrl_TURN( m_partner , 0 , 0.5f , false , false );
			SB_CharaCtrl_TURN( m_player , 0 , 0.5f , false , true );
		}
		else
		{
			SB_CharaCtrl_TURN( m_player , 180 , 0.5f , true , true );
		}
	}

	void Action_61()
	{
		if( !m_isVerze )
		{
			SB_CharaCtrl_WALK( m_partner , new Vector2( 26 , 74 ) , 1.2f , false );
			SB_CharaCtrl_WALK( m_player , new Vector2( 27 , 74 ) , 1.2f , false );
		}
	}

	void SetEndEvent()
	{
		// m_child was already released in MapJump_10, so only the goddess and partner remain; 8 is
		// passed when the event map data is ended.
		m_goddess.Release();
		m_partner.Release();

		SB_EndEventdMapData( 8 , delegate()
		{
			SB_ResetEventCamera( false );
		});
	}

	public override void EndEventProcess()
	{
	    // Sets the player sleeping once the event is over, in line with the SB_FadeOutSleep step
	    // near the end of SetEventAct.
	    SB_PlayerSetSleeping();
	}
}
