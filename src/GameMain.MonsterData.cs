public partial class GameMain : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Fills the current enemy's fields in data from the boss table entry bossIndex. From storyFlg
	/// 700 onward, only the bossIndex values handled below get new stats. Any other bossIndex gets
	/// only its skill slots replaced and keeps the rest of the previous enemy's fields. The late
	/// branch never sets mon_mp or mon_mpMax, so those carry over too.
	/// </summary>
	public virtual void MonsterDataSet (int bossIndex)
	{
		// Loop index shared by both slot-copy loops below.
		int a;
		// From this flag value onward, the boss table supplies only the name, skill slots, body ID
		// and Zokusei. Stats come from constants or formulas in each branch. Below it, every
		// field, including mp, comes straight from the table entry.
		if (data.storyFlg >= 700) {
			// Assumes boss[bossIndex].equipWaza has at least as many slots as mon_equipWaza. In the
			// bossIndex 14/15 branch, cases 0 to 9 then overwrite these slots, which holds only
			// while mon_equipWaza has six slots.
			for (a = 0; a < data.mon_equipWaza.Length; a++) {
				data.mon_equipWaza[a] = data.boss[bossIndex].equipWaza[a];
			}
			// Each late branch sets mon_hp and mon_hpMax to the same value, so the fight starts at
			// full health.
			if (bossIndex == 6) {
				data.mon_name = data.boss[bossIndex].bossName;
				// Integer division truncates the scaling term. For example, a clearboss[0].hp of
				// 4567 adds 456, giving 2206.
				data.mon_hp = 1750 + (data.clearboss[0].hp / 10);
				data.mon_hpMax = 1750 + (data.clearboss[0].hp / 10);
				data.mon_at = 370;
				data.mon_df = 370;
				data.mon_speed = 330;
				data.mon_getItem = 27;
				// Only the body ID and Zokusei come from the table here. The stats and the drop
				// item are fixed constants, so changing boss[6] stats in the table has no effect
				// once storyFlg is 700 or more.
				data.mon_nowBodyID = data.boss[bossIndex].nowBodyID;
				data.mon_Zokusei = data.boss[bossIndex].zokusei;
			} else if (bossIndex == 2) {
				data.mon_name = data.boss[bossIndex].bossName;
				// Same scaling as bossIndex 6, but from clearboss[1]. For example, 3000 gives 2000 +
				// 300 = 2300.
				data.mon_hp = 2000 + (data.clearboss[1].hp / 10);
				data.mon_hpMax = 2000 + (data.clearboss[1].hp / 10);
				data.mon_at = 400;
				data.mon_df = 400;
				data.mon_speed = 400;
				data.mon_getItem = 28;
				data.mon_nowBodyID = data.boss[bossIndex].nowBodyID;
				data.mon_Zokusei = data.boss[bossIndex].zokusei;
			} else if (bossIndex == 4) {
				data.mon_name = data.boss[bossIndex].bossName;
				// From here through bossIndex 11, stats are plain constants with no dependence on
				// clearboss or killCnt.
				data.mon_hp = 2600;
				data.mon_hpMax = 2600;
				data.mon_at = 500;
				data.mon_df = 500;
				data.mon_speed = 500;
				data.mon_getItem = 13;
				data.mon_nowBodyID = data.boss[bossIndex].nowBodyID;
				data.mon_Zokusei = data.boss[bossIndex].zokusei;
			} else if (bossIndex == 9) {
				data.mon_name = data.boss[bossIndex].bossName;
				data.mon_hp = 2800;
				data.mon_hpMax = 2800;
				data.mon_at = 550;
				data.mon_df = 550;
				data.mon_speed = 500;
				data.mon_getItem = 25;
				data.mon_nowBodyID = data.boss[bossIndex].nowBodyID;
				data.mon_Zokusei = data.boss[bossIndex].zokusei;
			} else if (bossIndex == 3) {
				data.mon_name = data.boss[bossIndex].bossName;
				data.mon_hp = 3200;
				data.mon_hpMax = 3200;
				data.mon_at = 600;
				data.mon_df = 600;
				data.mon_speed = 600;
				data.mon_getItem = 4;
				data.mon_nowBodyID = data.boss[bossIndex].nowBodyID;
				data.mon_Zokusei = data.boss[bossIndex].zokusei;
			} else if (bossIndex == 11) {
				data.mon_name = data.boss[bossIndex].bossName;
				data.mon_hp = 3500;
				data.mon_hpMax = 3500;
				data.mon_at = 650;
				data.mon_df = 650;
				data.mon_speed = 650;
				data.mon_getItem = 25;
				data.mon_nowBodyID = data.boss[bossIndex].nowBodyID;
				data.mon_Zokusei = data.boss[bossIndex].zokusei;
			} else if (bossIndex == 14 || bossIndex == 15) {
				// data.mp selects which of the ten entries below is used. Values of 50 or more
				// wrap back to 0. For bossIndex 14, a value of 10 to 49, or a negative one,
				// matches no case. The enemy then keeps the slots copied from boss[14] and every
				// other field from the previous enemy.
				if (data.mp >= 50) {
					// This reset writes to the shared data.mp, so the next call with bossIndex 14
					// starts from 0.
					data.mp = 0;
				}
				if (bossIndex == 15) {
					// Range with int arguments excludes the upper bound, so bossIndex 15 draws 0 to
					// 7. Cases 8 and 9 are reached only through bossIndex 14 with mp already at 8 or
					// 9. The roll replaces data.mp itself, not just a local choice.
					data.mp = UnityEngine.Random.Range(0, 8);
				}

				// Each case sets name, stats, drop item, body ID and Zokusei without reading
				// data.boss. It also overwrites all six mon_equipWaza slots, writing -1 to every
				// slot it does not fill.
				switch (data.mp) {
				// Every case here gives mon_getItem 5. Only the stats, body, Zokusei and slots
				// vary between entries.
				case 0:
					data.mon_name = "阿卷";
					data.mon_hp = 600;
					data.mon_hpMax = 600;
					data.mon_at = 100;
					data.mon_df = 100;
					data.mon_speed = 100;
					data.mon_getItem = 5;
					data.mon_nowBodyID = 23;
					data.mon_Zokusei = 0;
					data.mon_equipWaza[0] = 0;
					data.mon_equipWaza[1] = 1;
					data.mon_equipWaza[2] = -1;
					data.mon_equipWaza[3] = -1;
					data.mon_equipWaza[4] = -1;
					data.mon_equipWaza[5] = -1;
					break;
				case 1:
					data.mon_name = "伊德";
					data.mon_hp = 500;
					data.mon_hpMax = 500;
					data.mon_at = 200;
					data.mon_df = 200;
					data.mon_speed = 200;
					data.mon_getItem = 5;
					data.mon_nowBodyID = 24;
					data.mon_Zokusei = 1;
					data.mon_equipWaza[0] = 30;
					data.mon_equipWaza[1] = 31;
					data.mon_equipWaza[2] = -1;
					data.mon_equipWaza[3] = -1;
					data.mon_equipWaza[4] = -1;
					data.mon_equipWaza[5] = -1;
					break;
				case 2:
					data.mon_name = "挖洞者";
					data.mon_hp = 800;
					data.mon_hpMax = 800;
					data.mon_at = 250;
					data.mon_df = 250;
					data.mon_speed = 300;
					data.mon_getItem = 5;
					data.mon_nowBodyID = 25;
					data.mon_Zokusei = 3;
					data.mon_equipWaza[0] = 90;
					data.mon_equipWaza[1] = 101;
					data.mon_equipWaza[2] = -1;
					data.mon_equipWaza[3] = -1;
					data.mon_equipWaza[4] = -1;
					data.mon_equipWaza[5] = -1;
					break;
				case 3:
					data.mon_name = "日向";
					data.mon_hp = 1000;
					data.mon_hpMax = 1000;
					data.mon_at = 300;
					data.mon_df = 300;
					data.mon_speed = 300;
					data.mon_getItem = 5;
					data.mon_nowBodyID = 26;
					data.mon_Zokusei = 13;
					data.mon_equipWaza[0] = 100;
					data.mon_equipWaza[1] = 111;
					data.mon_equipWaza[2] = -1;
					data.mon_equipWaza[3] = -1;
					data.mon_equipWaza[4] = -1;
					data.mon_equipWaza[5] = -1;
					break;
				case 4:
					data.mon_name = "咬咬";
					data.mon_hp = 1500;
					data.mon_hpMax = 1500;
					data.mon_at = 340;
					data.mon_df = 340;
					data.mon_speed = 400;
					data.mon_getItem = 5;
					data.mon_nowBodyID = 27;
					data.mon_Zokusei = 20;
					data.mon_equipWaza[0] = 20;
					data.mon_equipWaza[1] = 11;
					data.mon_equipWaza[2] = -1;
					data.mon_equipWaza[3] = -1;
					data.mon_equipWaza[4] = -1;
					data.mon_equipWaza[5] = -1;
					break;
				case 5:
					data.mon_name = "沟子";
					data.mon_hp = 2000;
					data.mon_hpMax = 2000;
					data.mon_at = 400;
					data.mon_df = 400;
					data.mon_speed = 450;
					data.mon_getItem = 5;
					data.mon_nowBodyID = 28;
					data.mon_Zokusei = 21;
					data.mon_equipWaza[0] = 50;
					data.mon_equipWaza[1] = 51;
					data.mon_equipWaza[2] = -1;
					data.mon_equipWaza[3] = -1;
					data.mon_equipWaza[4] = -1;
					data.mon_equipWaza[5] = -1;
					break;
				case 6:
					data.mon_name = "奈落";
					data.mon_hp = 2500;
					data.mon_hpMax = 2500;
					data.mon_at = 500;
					data.mon_df = 500;
					data.mon_speed = 500;
					data.mon_getItem = 5;
					data.mon_nowBodyID = 29;
					data.mon_Zokusei = 24;
					data.mon_equipWaza[0] = 140;
					data.mon_equipWaza[1] = 141;
					data.mon_equipWaza[2] = -1;
					data.mon_equipWaza[3] = -1;
					data.mon_equipWaza[4] = -1;
					data.mon_equipWaza[5] = -1;
					break;
				case 7:
					data.mon_name = "小樱";
					data.mon_hp = 2800;
					data.mon_hpMax = 2800;
					data.mon_at = 550;
					data.mon_df = 550;
					data.mon_speed = 550;
					data.mon_getItem = 5;
					data.mon_nowBodyID = 13;
					data.mon_Zokusei = 25;
					data.mon_equipWaza[0] = 21;
					data.mon_equipWaza[1] = -1;
					data.mon_equipWaza[2] = -1;
					data.mon_equipWaza[3] = -1;
					data.mon_equipWaza[4] = -1;
					data.mon_equipWaza[5] = -1;
					break;
				// Reachable only from bossIndex 14, since the bossIndex 15 roll stops at 7.
				case 8:
					data.mon_name = "阿田";
					data.mon_hp = 3200;
					data.mon_hpMax = 3200;
					data.mon_at = 600;
					data.mon_df = 600;
					data.mon_speed = 600;
					data.mon_getItem = 5;
					data.mon_nowBodyID = 9;
					data.mon_Zokusei = 12;
					data.mon_equipWaza[0] = 61;
					data.mon_equipWaza[1] = -1;
					data.mon_equipWaza[2] = -1;
					data.mon_equipWaza[3] = -1;
					data.mon_equipWaza[4] = -1;
					data.mon_equipWaza[5] = -1;
					break;
				// This is the strongest entry in the table and the only one filling four slots.
				case 9:
					data.mon_name = "吼王";
					data.mon_hp = 5000;
					data.mon_hpMax = 5000;
					data.mon_at = 750;
					data.mon_df = 750;
					data.mon_speed = 800;
					data.mon_getItem = 5;
					data.mon_nowBodyID = 15;
					data.mon_Zokusei = 22;
					data.mon_equipWaza[0] = 61;
					data.mon_equipWaza[1] = 71;
					data.mon_equipWaza[2] = 70;
					data.mon_equipWaza[3] = 90;
					data.mon_equipWaza[4] = -1;
					data.mon_equipWaza[5] = -1;
					break;

				}

			} else if (bossIndex == 20) {
				data.mon_name = data.boss[bossIndex].bossName;
				// Every stat grows linearly with killCnt[20]. For example, a count of 3 gives hp
				// and hpMax 5 + 30 = 35, and at, df and speed 1 + 15 = 16. A count of 0 gives 5 hp
				// and 1 for the rest.
				data.mon_hp = 5 + (data.killCnt[(20)] * 10);
				data.mon_hpMax = 5 + (data.killCnt[(20)] * 10);
				data.mon_at = 1 + (data.killCnt[(20)] * 5);
				data.mon_df = 1 + (data.killCnt[(20)] * 5);
				data.mon_speed = 1 + (data.killCnt[(20)] * 5);
				// The computed stats are written back into clearboss[20], so that record always
				// matches the latest call's killCnt. The bossIndex 6 and 2 branches only read
				// clearboss, from entries 0 and 1, and never write it.
				data.clearboss[(20)].hp = data.mon_hpMax;
				data.clearboss[(20)].at = data.mon_at;
				data.clearboss[(20)].df = data.mon_df;
				data.clearboss[(20)].speed = data.mon_speed;
				// Unlike the other late branches, the drop item here still comes from the table
				// entry.
				data.mon_getItem = data.boss[bossIndex].getitem;
				data.mon_nowBodyID = data.boss[bossIndex].nowBodyID;
				data.mon_Zokusei = data.boss[bossIndex].zokusei;
			} else if (bossIndex == 21) {
				// bossIndex 21 uses fixed stats above every other late branch except the last
				// bossIndex 14 entry. The drop item is fixed at 5 instead of the table's getitem.
				data.mon_name = data.boss[bossIndex].bossName;
				data.mon_hp = 4000;
				data.mon_hpMax = 4000;
				data.mon_at = 700;
				data.mon_df = 700;
				data.mon_speed = 750;
				data.mon_getItem = 5;
				data.mon_nowBodyID = data.boss[bossIndex].nowBodyID;
				data.mon_Zokusei = data.boss[bossIndex].zokusei;
			}
		} else {
			// Same slot copy as in the late branch, with the same assumption that the boss entry
			// has at least as many slots as mon_equipWaza.
			for (a = 0; a < data.mon_equipWaza.Length; a++) {
				data.mon_equipWaza[a] = data.boss[bossIndex].equipWaza[a];
			}
			// Every enemy field is taken from one table entry, so nothing carries over from the
			// previous enemy on this path.
			data.mon_name = data.boss[bossIndex].bossName;
			data.mon_hp = data.boss[bossIndex].hp;
			data.mon_hpMax = data.boss[bossIndex].hp;
			// This is the only place mon_mp and mon_mpMax are assigned, both to the table's mp, so
			// the enemy starts with full MP.
			data.mon_mp = data.boss[bossIndex].mp;
			data.mon_mpMax = data.boss[bossIndex].mp;
			data.mon_at = data.boss[bossIndex].at;
			data.mon_df = data.boss[bossIndex].df;
			data.mon_speed = data.boss[bossIndex].speed;
			data.mon_getItem = data.boss[bossIndex].getitem;
			data.mon_nowBodyID = data.boss[bossIndex].nowBodyID;
			data.mon_Zokusei = data.boss[bossIndex].zokusei;
		}
	}
}
