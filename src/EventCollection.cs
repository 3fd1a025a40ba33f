/*
 * Shows a paged list of story events in four tabs of ten pages with five entries each. An event's
 * name is shown only once it has been viewed or its flag is set in every slot, and ？？？ is shown
 * otherwise. OnAwake counts events by collection number until a lookup fails, then CreateSprite
 * builds the main menu sprite plus one table sprite per five events. OnUpdate runs a phase
 * machine: open with fade-in, button selection, animated page change, instant tab change, and
 * close with fade-out. UpdatePage slides all tables so the current page's table sits at x zero,
 * and UpdateTab recolours the tabs and lays out the page indicator row.
 */
using UnityEngine;

namespace Evlelia
{
	public class EventCollection : Task
	{
		/// <summary>
		/// Paging layout: 5 entries per table and 10 pages per tab, so each tab spans 50 collection
		/// numbers and the four tabs span 200. Collection number n, counted from 1, lands on tab
		/// (n-1)/50 and page ((n-1)%50)/5; for example, 57 gives tab 1, page 1.
		/// </summary>
		private const int ITEMS_PER_PAGE = 5;
		private const int PAGES_PER_TAB = 10;
		private const int ITEMS_PER_TAB = ITEMS_PER_PAGE * PAGES_PER_TAB;
		private const int TAB_NUM = 4;
		/// <summary>
		/// Members up to Tab_150 index ButtonNames in the same order, and each tab member minus
		/// Tab_000 gives a tab number from 0 to 3. Num is the count of buttons scanned in
		/// _MenuSelect.
		/// </summary>
		private enum Button { None = -1, Close, Prev, Next, Tab_000, Tab_050, Tab_100, Tab_150, Num }
		private const int PHASE_OPEN = 0;
		private const int PHASE_MENU_SELECT = 1;
		private const int PHASE_PAGE_CHANGE = 2;
		private const int PHASE_TAB_CHANGE = 3;
		private const int PHASE_CLOSE = 4;
		private MenuSprite f_sprite;
		/// <summary>
		/// One table sprite per five events, each holding one page of entries; table i covers
		/// collection numbers 5i+1 to 5i+5.
		/// </summary>
		private MenuSprite[] f_tables;
		private Button f_selectedButton = Button.None;
		/// <summary>
		/// Current tab, from 0 to TAB_NUM-1, and page within that tab; f_pageMax is the current
		/// tab's page count, recomputed by UpdateTab.
		/// </summary>
		private int f_tabNo = 0;
		private int f_pageNo = 0;
		private int f_pageMax = PAGES_PER_TAB;
		private int f_lastPageNo = 0;
		private Vector3[] f_tablePositions;

		/// <summary>
		/// Events counted as unlocked and total events found, both filled in OnAwake.
		/// </summary>
		private int f_eventNo;
		private int f_eventMax;

		private int f_spriteID;

		/// <summary>
		/// Number of table sprites, the ceiling of f_eventMax / 5, computed in OnAwake before
		/// CreateSprite sizes f_tables with it.
		/// </summary>
		private int f_tableNum;

		private static string[] TabNames = {
			"button_tab_001",
			"button_tab_050",
			"button_tab_100",
			"button_tab_150",
		};

		private static string[] TableNames = {
			"table_0",
			"table_1",
			"table_2",
			"table_3",
			"table_4",
			"table_5",
			"table_6",
			"table_7",
			"table_8",
			"table_9",
		};

		private static string[] PageNames = {
			"page_01",
			"page_02",
			"page_03",
			"page_04",
			"page_05",
			"page_06",
			"page_07",
			"page_08",
			"page_09",
			"page_10",
		};

		private static string[] ItemNames = {
			"event_00",
			"event_01",
			"event_02",
			"event_03",
			"event_04",
			"event_05",
			"event_06",
			"event_07",
			"event_08",
			"event_09",
			"event_10",
			"event_11",
			"event_12",
			"event_13",
			"event_14",
			"event_15",
			"event_16",
			"event_17",
			"event_18",
			"event_19",
			"event_20",
			"event_21",
			"event_22",
			"event_23",
			"event_24",
			"event_25",
			"event_26",
			"event_27",
			"event_28",
			"event_29",
			"event_30",
			"event_31",
			"event_32",
			"event_33",
			"event_34",
			"event_35",
			"event_36",
			"event_37",
			"event_38",
			"event_39",
			"event_40",
			"event_41",
			"event_42",
			"event_43",
			"event_44",
			"event_45",
			"event_46",
			"event_47",
			"event_48",
			"event_49",

		};


		private static string[] ButtonNames = {
			"button_close"	,
			"button_prev" ,
			"button_next",
			"button_tab_001",
			"button_tab_050",
			"button_tab_100",
			"button_tab_150",
		};

		public EventCollection() { }

		public override void OnAwake()
		{
			SetName("Collection");
			SetPauseGroup(PauseGroup.E, false);

			// No upper bound: the loop stops at the first collection number with no event info, so
			// only a contiguous run starting at 1 is counted.
			for (int i = 0; ; ++i)
			{
				StoryEventInfo storyEventInfo = Data.GetStoryEventInfoByCollectionNo(1 + i);
				if (storyEventInfo != null)
				{
					FlagInfo flagInfo = Data.GetFlagInfoByDefine(storyEventInfo.ID);
					// Bit i+1 of collectionEventVieweds, packed 32 per int, marks collection number
					// i+1 as viewed. For example, i = 36 tests bit 5 of word 1. Either that bit or
					// the event's flag being set in all slots counts the event as unlocked.
					if ((Work.playData.collectionEventVieweds[(i + 1) / 32] & (0x00000001 << ((i + 1) % 32))) != 0 || Work.playData.IsFlagSetAllSlot(flagInfo.no))
						++f_eventNo;
					++f_eventMax;
				}
				else
				{
					break;
				}
			}
			// Ceiling division: 23 events give (23 + 4) / 5 = 5 tables, the last of them holding
			// three entries.
			f_tableNum = (f_eventMax + ITEMS_PER_PAGE - 1) / ITEMS_PER_PAGE;

			// Must follow the counting loop, since CreateSprite sizes f_tables from f_tableNum.
			CreateSprite();
		}

		public override void OnStart()
		{
		}

		public override void OnUpdate()
		{
			switch (GetPhase())
			{
				case PHASE_OPEN:  _Open(); break;
				case PHASE_MENU_SELECT: _MenuSelect(); break;
				case PHASE_PAGE_CHANGE: _PageChange(); break;
				case PHASE_TAB_CHANGE: _TabChange(); break;
				case PHASE_CLOSE: _Close(); break;
			}
		}

		public override void OnDestroy()
		{
			DeleteSprite();
		}

		protected void CreateSprite()
		{
			if (f_sprite == null)
			{
				f_sprite = graphic.AddSprite(typeof(MenuSprite)) as MenuSprite;

				f_sprite.SetName("EventCollection_sprite");
				f_sprite.SetData("MenuPrefabs/Subs/sub_collection_event");
				f_sprite.SetRenderTarget(12);
				f_sprite.SetTextFilterMode(MenuSprite.TextFilterMode.Point);
				f_sprite.SetPosition(0.0f, 0.0f, -2000.0f);
				f_sprite.SetDepth(3, true);
				f_sprite.SetScale(Screen.width * display.GetScreenScale(), Screen.height * display.GetScreenScale(), 1.0f, "base");
				f_sprite.SetText("001-", "text_001");
				f_sprite.SetText("051-", "text_050");
				f_sprite.SetText("101-", "text_100");
				f_sprite.SetText("151-", "text_150");
				
				f_sprite.Hide();

				// Records the positions of the prefab's table_0 to table_9 parts, read after the
				// prefab data is set.
				f_tablePositions = new Vector3[TableNames.Length];
				for (int i = 0; i < TableNames.Length; ++i)
				{
					Vector3 vec = f_sprite.GetPosition(TableNames[i]);
					f_tablePositions[i] = new Vector3(vec.x, vec.y, vec.z);
				}
			}

			if (f_tables == null)
			{
				// Built only once, with every entry's text written here, so later page changes
				// move tables rather than rewrite them.
				f_tables = new MenuSprite[f_tableNum];

				for (int i = 0; i < f_tableNum; ++i)
				{
					f_tables[i] = graphic.AddSprite(typeof(MenuSprite)) as MenuSprite;
					f_tables[i].SetData("MenuPrefabs/Subs/sub_collection_event_table");
					f_tables[i].SetPosition(0.0f, 0.0f, -2001.0f);
					f_tables[i].SetRenderTarget(12);
					f_tables[i].SetDepth(PAGES_PER_TAB, true);
					f_tables[i].SetTextFilterMode(MenuSprite.TextFilterMode.Point);
					for (int j = 0; j < ITEMS_PER_PAGE; ++j)
					{
						int page_index = i * ITEMS_PER_PAGE + j + 1;
						// Zero-pads to three digits by keeping the last three characters: 7 gives
						// "0007" and then "007", while 123 gives "000123" and then "123".
						string text_num = "000" + (page_index);
						StoryEventInfo info = Data.GetStoryEventInfoByCollectionNo(i * ITEMS_PER_PAGE + j + 1);
						if (info != null)
						{
							string text_event = "？？？";
							
							f_tables[i].SetText(text_num.Substring(text_num.Length - 3, 3), "text_num", ItemNames[j]);

						
							FlagInfo flagInfo = Data.GetFlagInfoByDefine(info.ID);
							// The bit index here is page_index, the collection number itself, as
							// in OnAwake, so both places test the same bit for an event.
							if ((Work.playData.collectionEventVieweds[page_index / 32] & (0x00000001 << (page_index % 32))) != 0 || Work.playData.IsFlagSetAllSlot(flagInfo.no))
								text_event = info.collectionName;


							f_tables[i].SetText(text_event, "text_event", ItemNames[j]);
						}
						else
						{
							// Slots past the last event are blanked, which happens on the final
							// table when the event count is not a multiple of five.
							f_tables[i].SetText(string.Empty, "text_num", ItemNames[j]);
							f_tables[i].SetText(string.Empty, "text_event", ItemNames[j]);
						}
					}
				}
			}
		}
		/// <summary>
		/// The main sprite and the table sprites in f_tables are removed here.
		/// </summary>
		protected
		void DeleteSprite()
		{
			if (f_sprite != null)
			{
				graphic.RemoveSprite(f_sprite);
				f_sprite = null;
			}
			if (f_tables != null)
			{
				for (int i = 0; i < f_tables.Length; ++i)
				{
					if (f_tables[i] != null)
						graphic.RemoveSprite(f_tables[i]);
				}
				f_tables = null;
			}
		}

		private void _Open()
		{
			// Runs once on the phase's first frame; the phase then waits for the fade-in to finish
			// before input is accepted.
			if (GetPhaseTime() == 0)
			{
				f_sprite.Show();
				f_sprite.PlayAnimation("open", true);
				UpdatePage();
				UpdateTab();
				Work.transition.FadeIn(5); // collection
			}
			if (!Work.transition.IsPlaying())
				SetPhase(PHASE_MENU_SELECT);
		}

		private void _MenuSelect()
		{
			if (GetPhaseTime() == 0)
			{
				// EnableButton with no name enables every button, so UpdateTab runs right after it
				// to disable the current tab's button again.
				f_sprite.EnableButton();
				UpdateTab();
			}

			// Rescanned every frame; if several buttons report Decided at once, the highest index
			// wins because later matches overwrite earlier ones.
			f_selectedButton = Button.None;
			for (int i = 0; i < (int)Button.Num; ++i)
			{
				if (f_sprite.GetButtonStatus(ButtonNames[i]) == MenuSprite.ButtonStatus.Decided)
					f_selectedButton = (Button)i;
			}

			switch (f_selectedButton)
			{
				case Button.Close:
					sound.effect.Play(Define.SE_DECISION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					SetPhase(PHASE_CLOSE);
					break;
				case Button.Prev:
					sound.effect.Play(Define.SE_PAGE, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					// Going back past page 0 moves to the previous tab, with tab 0 wrapping to the
					// last tab. UpdateTab runs before f_pageNo is set because it recomputes
					// f_pageMax for the new tab, which puts the page on that tab's last page.
					if (--f_pageNo < 0)
					{
						if(f_tabNo == 0)
							f_tabNo = TAB_NUM - 1;
						else
							f_tabNo--;
						UpdateTab();
						f_pageNo = f_pageMax - 1;
					}
					SetPhase(PHASE_PAGE_CHANGE);
					break;
				case Button.Next:
					sound.effect.Play(Define.SE_PAGE, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					// Mirror of Prev: going past the tab's last page moves to page 0 of the next
					// tab, with the last tab wrapping back to tab 0.
					if (++f_pageNo >= f_pageMax)
					{

						if (f_tabNo == TAB_NUM - 1)
							f_tabNo = 0;
						else
							f_tabNo++;
						UpdateTab();
						f_pageNo = 0;
					}
					SetPhase(PHASE_PAGE_CHANGE);
					break;
				case Button.Tab_000:
				case Button.Tab_050:
				case Button.Tab_100:
				case Button.Tab_150:
					sound.effect.Play(Define.SE_SELECTION, false, 0.0f, 0.0f, 0.0f, Sound.Effect.Channel.Error);
					// Maps Tab_000 to Tab_150 onto tabs 0 to 3; _TabChange then resets the page to
					// 0.
					f_tabNo = (int)f_selectedButton - (int)Button.Tab_000;
					SetPhase(PHASE_TAB_CHANGE);
					break;
			}
		}

		private void _PageChange()
		{
			if (GetPhaseTime() == 0)
			{
				f_sprite.DisableButton();
				// PAGES_PER_TAB is passed as the slide's runTime, and the buttons stay disabled
				// until the phase time reaches that same value and _MenuSelect enables them again.
				UpdatePage(PAGES_PER_TAB);
			}
			if (GetPhaseTime() == PAGES_PER_TAB)
				SetPhase(PHASE_MENU_SELECT);
		}

		private void _TabChange()
		{
			if (GetPhaseTime() == 0)
			{
				f_sprite.DisableButton();
				// The tables jump at once (runTime 0) to page 0 of the new tab, yet the phase
				// still waits until phase time 5 before returning to selection.
				UpdateTab();
				f_pageNo = 0;
				UpdatePage();
			}
			if (GetPhaseTime() == 5)
				SetPhase(PHASE_MENU_SELECT);
		}

		private void _Close()
		{
			if (GetPhaseTime() == 0)
			{
				f_sprite.PlayAnimation("close", true);
				// Every table plays its close animation together with the main sprite. The task
				// exits only when the fade-out ends, after which OnDestroy removes the sprites.
				for (int i = 0; i < f_tableNum; ++i)
					f_tables[i].PlayAnimation("close", true);
				Work.transition.FadeOut(5); // collection
			}
			if (!Work.transition.IsPlaying())
				Exit();
		}

		private void UpdatePage(int runTime = 0)
		{
			for (int i = 0; i < ITEMS_PER_PAGE; ++i)
			{
				// num is the zero-based index of slot i on the current page: tab 1, page 2, slot 3
				// gives 50 + 10 + 3 = 63, which is collection number 64.
				int num = f_tabNo * ITEMS_PER_TAB + f_pageNo * ITEMS_PER_PAGE + i;
				string text_num = "000" + (num + 1);
				StoryEventInfo info = Data.GetStoryEventInfoByCollectionNo(num + 1);
				if (info != null)
				{
					// Dot lines dotline1 to dotline5 are shown only for slots that hold an event.
					f_sprite.Show("dotline" + (i + 1));
				}
				else
				{
					f_sprite.Hide("dotline" + (i + 1));
				}
			}

			// The global page index times 184, the spacing between tables. Tab 1, page 2 gives 184
			// * 12, which puts table 12 at x 0 and the other tables 184 apart on either side.
			float next_page = 184 * (f_pageNo + f_tabNo * ITEMS_PER_TAB / ITEMS_PER_PAGE);
			for (int i = 0; i < f_tableNum; ++i)
			{
			    f_tables[i].MovePosition(
			        184 * (i) - next_page,
			        0.0f,
			        0.0f,
			        runTime,
			        Mathf.InterpolationMode.Spring,
			        Mathf.InterpolationLoopType.None,
			        0
			    );
			}

			// Prev is hidden only on the very first page and Next only on the last page of the
			// last tab, though the handlers in _MenuSelect still wrap.
			f_sprite.Show("button_prev");
			f_sprite.Show("button_next");
			if (f_pageNo == 0 && f_tabNo == 0)
				f_sprite.Hide("button_prev");
			if (f_pageNo >= f_pageMax - 1 && f_tabNo == TAB_NUM - 1)
				f_sprite.Hide("button_next");

			// Page indicators are named "0" followed by the page index, and only the current page
			// uses the page_on image.
			for (int i = 0; i < ITEMS_PER_TAB; ++i)
			{
				if (i == f_pageNo)
					f_sprite.SetSprite("page_on", "0" + i);
				else
					f_sprite.SetSprite("page_off", "0" + i);
			}

			f_lastPageNo = f_pageNo;
		}

		private void UpdateTab()
		{
			for (int i = 0; i < TabNames.Length; ++i)
			{
				if (i == f_tabNo)
				{
					// The current tab is tinted green and disabled so it cannot be picked again,
					// while the others are white and enabled.
					f_sprite.SetButtonColor(Color.green, MenuSprite.ButtonStatus.Normal, TabNames[i]);
					f_sprite.DisableButton(TabNames[i]);
				}
				else
				{
					f_sprite.SetButtonColor(Color.white, MenuSprite.ButtonStatus.Normal, TabNames[i]);
					f_sprite.EnableButton(TabNames[i]);
				}
			}

			if (f_tabNo == TAB_NUM - 1)
			{
				// The last tab holds only the leftover pages: 186 events make 38 tables, and 38 %
				// 10 gives 8 pages.
				f_pageMax = (((f_eventMax + ITEMS_PER_PAGE - 1) / ITEMS_PER_PAGE) % PAGES_PER_TAB);
			}
			else
			{
				f_pageMax = PAGES_PER_TAB;
			}

			// Left x of the indicator row, centred on zero with 8 units per indicator. Ten pages
			// give -36, so indicators sit from -36 to 36, while six pages give -36 + 16 = -20, so
			// they sit from -20 to 20.
			float w = -(PAGES_PER_TAB*8/2 -4) + 4 * (PAGES_PER_TAB - f_pageMax);
			for (int i = 0; i < ITEMS_PER_TAB; ++i)
			{
				// Indicators past f_pageMax are hidden but still repositioned.
				if(i < f_pageMax)
					f_sprite.Show("0" + i);
				else 
					f_sprite.Hide("0" + i);
				
				f_sprite.SetPosition(w + i * 8.0f, 0.0f, 0.0f, "0" + i);
			}
		}
	}
}
