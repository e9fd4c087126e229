// The scene's UI: UI_MainManager with its sub-managers, the MENU screen with the menus, the GAME_PLAY
// screen with the play parts, the notification and the FPS label. Buttons are named Class_value
// (BtnMenu_PAUSE, BtnPlay_TAXI, ...), and every label, sprite and bar has a short name of its own,
// since the typed `show` prints names and values.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class GameScene {

	/// <summary>
	/// The UI_MainManager built here. BuildPlayParts reaches the gameplay manager through it to
	/// hand over the part list.
	/// </summary>
	static UI_MainManager ui;
	/// <summary>
	/// Collects each menu as Menu&lt;T&gt; creates it, in creation order, and becomes uiMenuList.
	/// It must be created before BuildMenus runs.
	/// </summary>
	static List<UI_Menu> menus;
	/// <summary>
	/// The four HOME play buttons, one per mode, handed to the button manager.
	/// </summary>
	static BtnPlay[] btnPlays;
	/// <summary>
	/// The HOME menu's TEST button, given to the HOME BtnTest and to each BtnTest in the TEST menu.
	/// </summary>
	static BtnMenu btnMenuTest;
	/// <summary>
	/// Slots 0 and 1 hold the pause menu's end and home buttons. Slot 2 is null after BuildMenus
	/// and is filled by BuildPlayParts with the FREE part's end button.
	/// </summary>
	static UIButton[] endGameButtons;
	/// <summary>
	/// The UIButton of each vehicle control, in the order make creates them, handed to
	/// ThemeGamePlay.
	/// </summary>
	static UIButton[] vehicleButtons;
	/// <summary>
	/// The UISprite of each vehicle control, in the same order as vehicleButtons, so index k of
	/// both belongs to the same control.
	/// </summary>
	static UISprite[] vehicleSprites;
	/// <summary>
	/// Set while building the telemetry part and the steering wheel, then passed to ThemeGamePlay.
	/// </summary>
	static UISprite telemetryInner, wheelInner;

	/// <summary>
	/// Builds the UI manager tree, the two screens, the menus and the play parts, then the
	/// notification and FPS overlays. It reads storeItems, quests, fpsDisplay, gameEndByUser,
	/// tryGameManager and management, so BuildManagement must run before it.
	/// </summary>
	static void BuildUI() {
		GameObject root = Root("UI_MainManager");
		ui = root.AddComponent<UI_MainManager>();
		ui.uiScreenManager = Add<UI_ScreenManager>(root, "UI_ScreenManager");
		ui.uiMenuManager = Add<UI_MenuManager>(root, "UI_MenuManager");
		ui.uiNotificationManager = Add<UI_NotificationManager>(root, "UI_NotificationManager");
		ui.uiGamePlayManager = Add<UI_GamePlayManager>(root, "UI_GamePlayManager");
		ui.uiButtonManager = Add<UI_ButtonManager>(root, "UI_ButtonManager");

		UI_Screen menuScreen = Add<UI_Screen>(root, "Screen_MENU");
		menuScreen.uiScreenType = UI_Screens.Screen.MENU;
		UI_Screen playScreen = Add<UI_Screen>(root, "Screen_GAME_PLAY");
		playScreen.uiScreenType = UI_Screens.Screen.GAME_PLAY;
		// The screen list order is MENU, then GAME_PLAY.
		ui.uiScreenManager.uiScreenList = new UI_Screen[] { menuScreen, playScreen };

		ui.uiMenuManager.cameraPoint = menuCameraPoint;
		ui.uiMenuManager.menuBackground = Go(menuScreen.gameObject, "MenuBackground");
		menus = new List<UI_Menu>();
		// BuildMenus fills menus and btnPlays, so both are read only after it returns.
		BuildMenus(menuScreen.gameObject);
		ui.uiMenuManager.uiMenuList = menus.ToArray();
		ui.uiButtonManager.btnPlayList = btnPlays;

		// Runs after BuildMenus because it writes slot 2 of endGameButtons, which BuildMenus
		// creates.
		BuildPlayParts(playScreen.gameObject);

		// Over both screens.
		UI_Notification_General note = Add<UI_Notification_General>(root, "Notification");
		note.spriteBackground = Sprite(note.gameObject, "SpriteNotificationBackground");
		note.lblHeadline = Label(note.gameObject, "LabelNotificationHeadline", "");
		note.lblText = Label(note.gameObject, "LabelNotificationText", "");
		ui.uiNotificationManager.notificationGeneral = note;
		// The FPS display made in BuildManagement gets its label here, starting at "FPS: 0".
		fpsDisplay.lblFps = Label(root, "LabelFps", "FPS: 0");
		// Set last, once all three end buttons exist.
		gameEndByUser.buttonsThatEndingGameList = endGameButtons;
	}

	/// <summary>
	/// Builds the menus under the MENU screen in this order: HOME, SETTINGS, PAUSE, GAME_OVER, MAP,
	/// GARAGE, STORE, HELP, REWARDS, PROMO, TRY_GAMES, TEST. That order is also uiMenuList's order.
	/// </summary>
	static void BuildMenus(GameObject screen) {
		GameObject home = Menu<UI_Menu>(screen, UI_Menus.Menu.HOME);
		btnPlays = new BtnPlay[4];
		for (int i = 0; i < btnPlays.Length; i++) {
			// The enum values 1 to 4 go to the four play buttons; value 0 gets no button.
			GamePlayModes.Mode mode = (GamePlayModes.Mode)(i + 1);
			BtnPlay b = btnPlays[i] = Btn<BtnPlay>(home, mode);
			b.playMode = mode;
			// FREE and TRAFFIC are open; TAXI and OBSTACLE wait for their store items.
			b.isLocked = mode == GamePlayModes.Mode.TAXI || mode == GamePlayModes.Mode.OBSTACLE;
			b.spriceLock = Sprite(b.gameObject, "SpriteLock_" + mode);
			// The lock sprite is active only on a locked button.
			b.spriceLock.gameObject.SetActive(b.isLocked);
		}
		// HOME gets one menu button for each of these seven menus. PAUSE and MAP get their buttons
		// in the play parts instead.
		foreach (UI_Menus.Menu m in new UI_Menus.Menu[] { UI_Menus.Menu.GARAGE, UI_Menus.Menu.STORE, UI_Menus.Menu.SETTINGS,
				UI_Menus.Menu.HELP, UI_Menus.Menu.REWARDS, UI_Menus.Menu.PROMO, UI_Menus.Menu.TRY_GAMES }) MenuBtn(home, m);
		// Kept in btnMenuTest so the BtnTests can refer to this button.
		btnMenuTest = MenuBtn(home, UI_Menus.Menu.TEST);
		// A BtnTest on the TEST button, no touch target of its own: shown with HOME, its Start hides the
		// button in PUBLISH before a player can open the TEST menu (whose own BtnTests start only then).
		Add<BtnTest>(btnMenuTest.gameObject, "BtnTest_HOME").btnTest = btnMenuTest;
		// One social button per URL kind, six in all.
		foreach (Social.Url url in new Social.Url[] { Social.Url.RATE, Social.Url.WEB_SITE, Social.Url.FACEBOOK_PAGE,
				Social.Url.GOOGLE_PLUS_PAGE, Social.Url.TWITTER, Social.Url.PRIVACY_POLICY }) SocialBtn(home, url);

		GameObject settings = Menu<UI_Menu>(screen, UI_Menus.Menu.SETTINGS);
		// One checkbox per draw distance value, so a new enum value adds a button.
		foreach (Settings.WorldDrawDistance d in Enum.GetValues(typeof(Settings.WorldDrawDistance))) {
			BtnSettingsCheckBox b = Btn<BtnSettingsCheckBox>(settings, d);
			b.settingType = BtnSettingsCheckBox.SettingType.WOLRD_DRAW_DISTANCE;
			b.worldDrawDistance = d;
		}
		// Each pop-up lists the names of the enum passed in.
		PopUp(settings, BtnSettingsPopUp.PopUpType.VEHICLE_CONTROL, typeof(Settings.ControlType));
		PopUp(settings, BtnSettingsPopUp.PopUpType.HAND_USED, typeof(Settings.HandType));
		BackBtn(settings);

		// The end buttons also open HOME (their BtnMenu runs first), then GameEnd_ByUser ends the run;
		// the pause menu's home button is one of them, so going home never leaves a paused run behind.
		GameObject pause = Menu<UI_Menu>(screen, UI_Menus.Menu.PAUSE);
		// The pause menu holds resume, restart, end run, settings and home, in that order.
		ActionBtn(pause, BtnActionGame.ActionType.RESUME);
		ActionBtn(pause, BtnActionGame.ActionType.RESTART);
		UIButton endPause = EndBtn(pause, "PAUSE");
		MenuBtn(pause, UI_Menus.Menu.SETTINGS);
		// The home button also gets a UIButton so it can sit in endGameButtons.
		UIButton homePause = MenuBtn(pause, UI_Menus.Menu.HOME).gameObject.AddComponent<UIButton>();

		GameObject over = Menu<UI_Menu_GameOver>(screen, UI_Menus.Menu.GAME_OVER);
		UI_Menu_GameOver gameOver = over.GetComponent<UI_Menu_GameOver>();
		// The game-over labels start with placeholder text until the menu writes the run's values.
		gameOver.lblCurrentScore = Label(over, "LabelCurrentScore", "0");
		gameOver.lblCurrentDistance = Label(over, "LabelCurrentDistance", "0.0 KM");
		gameOver.lblCurrentSpeed = Label(over, "LabelCurrentSpeed", "0 KPH");
		gameOver.lblCurrentMoney = Label(over, "LabelCurrentMoney", "$0");
		gameOver.lblBestSpeed = Label(over, "LabelBestSpeed", "0 KPH");
		gameOver.lblBestDistance = Label(over, "LabelBestDistance", "0.0 KM");
		gameOver.lblTotalScore = Label(over, "LabelTotalScore", "0");
		gameOver.lblTotalMoney = Label(over, "LabelTotalMoney", "$0");
		gameOver.lblCrashAllowance = Label(over, "LabelCrashAllowance", "2");
		// Only the three challenge modes get a game-over part; FREE has none.
		gameOver.uiGameOverPartList = new UI_GameOverPart[] {
			OverPart<UI_Part_GameOver_Traffic>(over, GamePlayModes.Mode.TRAFFIC, "Traffic: score is distance x 100"),
			OverPart<UI_Part_GameOver_Taxi>(over, GamePlayModes.Mode.TAXI, "Taxi: distance x 300 plus 125 a customer"),
			OverPart<UI_Part_GameOver_Obstacle>(over, GamePlayModes.Mode.OBSTACLE, "Obstacle: distance x 500 plus 175 an item") };
		ActionBtn(over, BtnActionGame.ActionType.RESTART);
		MenuBtn(over, UI_Menus.Menu.HOME);

		// BuildMap needs management.mapGpsManager from BuildManagement.
		BuildMap(Menu<UI_Menu>(screen, UI_Menus.Menu.MAP));

		GameObject garage = Menu<UI_Menu>(screen, UI_Menus.Menu.GARAGE);
		// One garage button per action value, each told its own action.
		foreach (BtnGarage.ActionType a in Enum.GetValues(typeof(BtnGarage.ActionType))) Btn<BtnGarage>(garage, a).actionType = a;
		BackBtn(garage);

		// A button per store item, wired as NGUI wires a button to a public method.
		GameObject store = Menu<UI_Menu>(screen, UI_Menus.Menu.STORE);
		// One button per item in storeItems, in the order BuildManagement lists them.
		foreach (StoreItem_Classic item in storeItems) {
			UIButton b = Add<UIButton>(store, "BtnStore_" + item.type);
			// The method is found by its name string, so a rename of startBuySequence must also be
			// made here.
			b.onClick.Add(new EventDelegate(item, "startBuySequence"));
			// For the first item the label reads the headline, a colon, the description, then the
			// cost string.
			Label(b.gameObject, "LabelStore_" + item.type, item.headline + ": " + item.decription + " " + item.itemCostString);
		}
		BackBtn(store);

		GameObject help = Menu<UI_Menu_Help>(screen, UI_Menus.Menu.HELP);
		UI_Menu_Help uiHelp = help.GetComponent<UI_Menu_Help>();
		// A single template row, which the menu clones for each help entry.
		UI_HelpItem_Template row = Add<UI_HelpItem_Template>(help, "HelpItem");
		row.lblHeadline = Label(row.gameObject, "LabelHelpHeadline", "");
		row.lblDescription = Label(row.gameObject, "LabelHelpDescription", "");
		uiHelp.helpItemTemplate = row.gameObject;
		// The four tabs, each titled; the menu fills them with rows cloned from the template.
		uiHelp.tabParentGrid_General = Label(help, "LabelTabGeneral", "GENERAL").gameObject;
		uiHelp.tabParentGrid_Modes = Label(help, "LabelTabModes", "MODES").gameObject;
		uiHelp.tabParentGrid_Quests = Label(help, "LabelTabQuests", "QUESTS").gameObject;
		uiHelp.tabParentGrid_Credits = Label(help, "LabelTabCredits", "CREDITS").gameObject;
		BackBtn(help);

		GameObject rewards = Menu<UI_Menu>(screen, UI_Menus.Menu.REWARDS);
		ActionBtn(rewards, BtnActionGame.ActionType.REWARDS_CHECK);
		BackBtn(rewards);

		GameObject promo = Menu<UI_Menu>(screen, UI_Menus.Menu.PROMO);
		// The CHECK button reads the code typed into the promo input field.
		Btn<BtnPromo>(promo, "CHECK").inputCode = Add<UIInput>(promo, "UIInput_PROMO");
		BackBtn(promo);

		// The try-game items (TryGameManager's list), each with its headline.
		GameObject tryGames = Menu<UI_Menu>(screen, UI_Menus.Menu.TRY_GAMES);
		// Items become children of TryGameManager's list parent, which also lists them.
		GameObject items = tryGameManager.tryGameItemsListParent = Go(tryGames, "TryGameItems");
		for (int i = 1; i <= 3; i++) {
			TryGameItem item = Add<TryGameItem>(items, "TryGame_" + i);
			item.headline = "Try game " + i;
			item.decription = "Another game to try";
			// Only the first of the three items is marked new.
			item.isNew = i == 1;
			item.appleLink = "https://example.com/games/" + i + "/apple";
			item.googleLink = "https://example.com/games/" + i + "/google";
			item.amazonLink = "https://example.com/games/" + i + "/amazon";
			Label(item.gameObject, "LabelTryGame_" + i, item.headline);
			// A click opens its store links (all three off a mobile device), as NGUI wires a button to a method.
			item.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(item, "openUrl"));
		}
		SocialBtn(tryGames, Social.Url.TRY_NEW_GAME);
		BackBtn(tryGames);

		GameObject test = Menu<UI_Menu>(screen, UI_Menus.Menu.TEST);
		// One BtnTest per test type, each tied to btnMenuTest.
		foreach (BtnTest.TestType t in Enum.GetValues(typeof(BtnTest.TestType))) {
			BtnTest b = Btn<BtnTest>(test, t);
			b.testType = t;
			b.btnTest = btnMenuTest;
		}
		BackBtn(test);

		// The third slot stays null here until BuildPlayParts fills it.
		endGameButtons = new UIButton[] { endPause, homePause, null };
	}

	/// <summary>The map: its corners (matching the free world's), the pointers and the teleport buttons.</summary>
	static void BuildMap(GameObject menu) {
		// The map corners sit at (-300, 300) and (300, -300), a 600 by 600 square centred on the
		// map object. They pair with the real world corners set in BuildManagement.
		GameObject map = Go(menu, "Map");
		MapGpsManager mgm = management.mapGpsManager;
		mgm.topLeftCornerMap = Go(map, "MapCornerTopLeft", -300, 300, 0).transform;
		mgm.bottomRightCornerMap = Go(map, "MapCornerBottomRight", 300, -300, 0).transform;
		GameObject pointers = mgm.mapPointersContainer = Go(map, "MapPointers");
		Pointer<MapPointerPlayer>(pointers, "Player");
		Pointer<MapPointerQuestDestination>(pointers, "QuestDestination");
		Pointer<MapPointerGift>(pointers, "Gift");
		// The ids 1 to 3 pair with teleportPoint01 to teleportPoint03 in MapGpsManager.
		for (int id = 1; id <= 3; id++) {
			BtnTeleport b = Btn<BtnTeleport>(menu, id);
			b.actionType = BtnTeleport.ActionType.TELEPORT_POINT;
			b.teleportPointId = id;
		}
		// A separate button buys the teleport after a point is picked.
		Btn<BtnTeleport>(menu, BtnTeleport.ActionType.BUY_TELEPORT).actionType = BtnTeleport.ActionType.BUY_TELEPORT;
		Label(menu, "LabelTeleport", "Pick a point, then buy a teleport: " + StringFormatter.getMoneyAsDollars(250));
		ActionBtn(menu, BtnActionGame.ActionType.RESUME);
	}

	/// <summary>
	/// Adds a map pointer on MapPointer_&lt;what&gt;, with a container that holds its sprite and an
	/// empty label.
	/// </summary>
	static void Pointer<T>(GameObject parent, string what) where T : MapPointer {
		T p = Add<T>(parent, "MapPointer_" + what);
		p.mainContainer = Go(p.gameObject, "Pointer" + what);
		p.uiSprite = Sprite(p.mainContainer, "SpritePointer" + what);
		p.uiLabel = Label(p.mainContainer, "LabelPointer" + what, "");
	}

	// ------------------------------------------------------------------ play parts

	static void BuildPlayParts(GameObject screen) {
		// Collects parts in creation order: TELEMETRY, VEHICLE_CONTROLS, TAXI, QUEST_INFO,
		// MENU_BUTTONS, FREE, NEAR_MISS, CHALLANGE_COMMONS. The list becomes uiGamePlayPartList.
		List<UI_GamePlayPart> parts = new List<UI_GamePlayPart>();

		UI_GamePlay_Telemetry tele = Part<UI_GamePlay_Telemetry>(screen, UI_GamePlays.Part.TELEMETRY, parts);
		tele.mainContainer = Go(tele.gameObject, "TelemetryContainer");
		telemetryInner = Sprite(tele.mainContainer, "SpriteTelemetryInner");
		tele.lblSpeed = Label(tele.gameObject, "LabelSpeed", "0");
		tele.lblDistance = Label(tele.gameObject, "LabelDistance", "0.0 KM");
		tele.lblGear = Label(tele.gameObject, "LabelGear", "N");
		tele.lblTime = Label(tele.gameObject, "LabelTime", "00:00");
		tele.spriteSpeedArrow = Sprite(tele.gameObject, "SpriteSpeedArrow");

		// Building the vehicle controls sets wheelInner, vehicleButtons and vehicleSprites, which
		// the theme below takes.
		BuildVehicleControls(Part<UI_GamePlay_VehicleControls>(screen, UI_GamePlays.Part.VEHICLE_CONTROLS, parts));
		BuildTaxiPart(Part<UI_GamePlay_Taxi>(screen, UI_GamePlays.Part.TAXI, parts));
		// The quest info panels bind to quests, which BuildManagement fills.
		BuildQuestInfo(Part<UI_GamePlay_QuestInfo>(screen, UI_GamePlays.Part.QUEST_INFO, parts));

		GameObject go = Part<UI_GamePlayPart>(screen, UI_GamePlays.Part.MENU_BUTTONS, parts).gameObject;
		MenuBtn(go, UI_Menus.Menu.PAUSE);
		go = Part<UI_GamePlayPart>(screen, UI_GamePlays.Part.FREE, parts).gameObject;
		Label(go, "LabelFreeMode", "FREE RIDE: drive into the boxes for quests");
		MenuBtn(go, UI_Menus.Menu.MAP);
		// Fills the slot BuildMenus left null.
		endGameButtons[2] = EndBtn(go, "FREE");
		go = Part<UI_GamePlayPart>(screen, UI_GamePlays.Part.NEAR_MISS, parts).gameObject;
		Label(go, "LabelNearMiss", "Pass cars closely: near misses pay and slow time");
		go = Part<UI_GamePlayPart>(screen, UI_GamePlays.Part.CHALLANGE_COMMONS, parts).gameObject;
		Label(go, "LabelChallange", "Crashes past the allowance or a spin end the run");

		ui.uiGamePlayManager.uiGamePlayPartList = parts.ToArray();

		// Built after the parts because it takes the sprites and buttons they created.
		ThemeGamePlay theme = Add<ThemeGamePlay>(screen, "ThemeGamePlay");
		theme.telemetryBGinner = telemetryInner;
		theme.steeringWheelInner = wheelInner;
		theme.vehicleCommonsButtons = vehicleButtons;
		theme.vehicleCommonsSprites = vehicleSprites;
		theme.isUseGamePlayMode = true;
		// Handed to the ThemeManager created in BuildManagement.
		management.themeManager.themeGamePlay = theme;
	}

	/// <summary>
	/// Builds two hand groups at x 300 and -300, each with a wheel point 150 below it. The
	/// left-handed buttons swap sides: gas, brake and reverse go on the left group, and the arrows
	/// go on the right.
	/// </summary>
	static void BuildVehicleControls(UI_GamePlay_VehicleControls vc) {
		GameObject right = vc.RightHandParent = Go(vc.gameObject, "RightHandParent", 300, 0, 0);
		GameObject left = vc.LeftHandParent = Go(vc.gameObject, "LeftHandParent", -300, 0, 0);
		vc.wheelPointLeft = Go(left, "WheelPointLeft", 0, -150, 0);
		vc.wheelPointRight = Go(right, "WheelPointRight", 0, -150, 0);
		List<UIButton> buttons = new List<UIButton>();
		List<UISprite> sprites = new List<UISprite>();
		// make adds a BtnVehicle with its control, plus a UIButton and a UISprite on the same
		// object. It appends both to the theme lists, so the lists stay in step.
		Func<GameObject, string, BtnVehicle.Control, GameObject> make = (parent, field, control) => {
			BtnVehicle b = Add<BtnVehicle>(parent, "BtnVehicle_" + field);
			b.control = control;
			buttons.Add(b.gameObject.AddComponent<UIButton>());
			sprites.Add(b.gameObject.AddComponent<UISprite>());
			return b.gameObject;
		};
		vc.btnGas = make(right, "btnGas", BtnVehicle.Control.GAS);
		vc.btnBreak = make(right, "btnBreak", BtnVehicle.Control.BRAKE);
		vc.btnReverse = make(right, "btnReverse", BtnVehicle.Control.REVERSE);
		vc.btnArrowLeft = make(left, "btnArrowLeft", BtnVehicle.Control.LEFT);
		vc.btnArrowRight = make(left, "btnArrowRight", BtnVehicle.Control.RIGHT);
		vc.btnLeftHandedGas = make(left, "btnLeftHandedGas", BtnVehicle.Control.GAS);
		vc.btnLeftHandedBreak = make(left, "btnLeftHandedBreak", BtnVehicle.Control.BRAKE);
		vc.btnLeftHandedReverse = make(left, "btnLeftHandedReverse", BtnVehicle.Control.REVERSE);
		vc.btnLeftHandedArrowLeft = make(right, "btnLeftHandedArrowLeft", BtnVehicle.Control.LEFT);
		vc.btnLeftHandedArrowRight = make(right, "btnLeftHandedArrowRight", BtnVehicle.Control.RIGHT);
		// The non-stop brake has a button on each side, and each non-stop arrow sits on the side
		// it points to.
		vc.btnBreakLeftNoneStop = make(left, "btnBreakLeftNoneStop", BtnVehicle.Control.BRAKE);
		vc.btnBreakRightNoneStop = make(right, "btnBreakRightNoneStop", BtnVehicle.Control.BRAKE);
		vc.btnArrowLeftNonStop = make(left, "btnArrowLeftNonStop", BtnVehicle.Control.LEFT);
		vc.btnArrowRightNonStop = make(right, "btnArrowRightNonStop", BtnVehicle.Control.RIGHT);
		vehicleButtons = buttons.ToArray();
		vehicleSprites = sprites.ToArray();

		// The wheel's own component gets its presses and drags (Management.vehicleSteerWheelInput).
		VehicleSteerWheelInput wheel = Add<VehicleSteerWheelInput>(left, "SteerWheel", 0, -150, 0);
		wheelInner = Sprite(wheel.gameObject, "SpriteWheelInner");
		vc.btnWheel = wheel.gameObject;
		management.vehicleSteerWheelInput = wheel;
	}

	/// <summary>
	/// Splits the taxi part into a find container and a carry container; the lights and the time
	/// warning sit outside both.
	/// </summary>
	static void BuildTaxiPart(UI_GamePlay_Taxi taxi) {
		GameObject go = taxi.gameObject;
		GameObject find = taxi.findCustomer = Go(go, "FindCustomer");
		Label(find, "LabelFindCustomer", "Find a customer by the road");
		taxi.lblFindCountdown = Label(find, "LabelFindCountdown", "00:00");
		// What belongs to carrying shows only while carrying.
		GameObject carry = taxi.carryCustomer = Go(go, "CarryCustomer");
		Label(carry, "LabelCarryCustomer", "Drive the customer to the drop point");
		taxi.customerOnBoard = Sprite(carry, "SpriteCustomerOnBoard").gameObject;
		taxi.lblCarryCountdown = Label(carry, "LabelCarryCountdown", "00:00");
		taxi.lblDistanceToCarry = Label(carry, "LabelDistanceToCarry", "Distance carried / to carry");
		taxi.lblDistanceToDestination = Label(carry, "LabelTaxiDistanceCarried", "0.00 KM");
		taxi.lblDistanceToDestinationWhenQuestTaken = Label(carry, "LabelTaxiDistanceTotal", "0.0 KM");
		taxi.progressBar = Bar(carry, "BarTaxiProgress");
		taxi.redLight = Sprite(go, "SpriteRedLight").gameObject;
		taxi.greenLight = Sprite(go, "SpriteGreenLight").gameObject;
		taxi.timeLeft = Label(go, "LabelTimeLeft", "Hurry, time is running out").gameObject;
	}

	/// <summary>
	/// Builds the nine quest panels in quest order, so entry i of questInfoList is the panel for
	/// quests[i].
	/// </summary>
	static void BuildQuestInfo(UI_GamePlay_QuestInfo info) {
		GameObject go = info.gameObject;
		List<UI_QuestInfo> list = new List<UI_QuestInfo>();
		GameObject c;

		// The index passed to QuestPanel must match the quest's place in quests; 0 is the taxi
		// quest.
		UI_QuestInfo_Taxi taxi = QuestPanel<UI_QuestInfo_Taxi>(go, 0, "Carry the passenger to the destination", list, out c);
		taxi.questTaxi = (QuestTaxi)quests[0];
		taxi.lblCountDown = Label(c, "LabelTaxiCountDown", "0.0");
		taxi.lblDistanceToDestinationWhenQuestTaken = Label(c, "LabelTaxiDistanceTaken", "0 M");
		taxi.lblDistanceToDestination = Label(c, "LabelTaxiDistanceLeft", "0 M");
		taxi.lblBest = Label(c, "LabelTaxiBest", "");
		taxi.boxMoney = Go(c, "TaxiBoxMoney");
		taxi.lblMoney = Label(taxi.boxMoney, "LabelTaxiMoney", "$0");
		taxi.progressBar = Bar(c, "BarTaxiQuest");

		UI_QuestInfo_Ambulance amb = QuestPanel<UI_QuestInfo_Ambulance>(go, 1, "Get the patient to the nearest hospital", list, out c);
		amb.questAmbulance = (QuestAmbulance)quests[1];
		amb.lblCountDown = Label(c, "LabelAmbulanceCountDown", "0.0");
		amb.lblBest = Label(c, "LabelAmbulanceBest", "");
		amb.lblMoney = Label(c, "LabelAmbulanceMoney", "$0");
		amb.spriteHeart = Sprite(c, "SpriteHeart");

		UI_QuestInfo_Drift drift = QuestPanel<UI_QuestInfo_Drift>(go, 2, "Drift as long as you can", list, out c);
		drift.lblCountDown = Label(c, "LabelDriftCountDown", "0.0");
		drift.lblDrift = Label(c, "LabelDrift", "0.00");
		drift.lblBest = Label(c, "LabelDriftBest", "0.0");
		drift.boxMoney = Go(c, "DriftBoxMoney");
		drift.lblMoney = Label(drift.boxMoney, "LabelDriftMoney", "$0");
		drift.progressBar = Bar(c, "BarDrift");

		// The flag panel gets only its countdown label.
		UI_QuestInfo_Flag flagInfo = QuestPanel<UI_QuestInfo_Flag>(go, 3, "Take the flags one after another", list, out c);
		flagInfo.lblCountDown = Label(c, "LabelFlagCountDown", "0.0");

		UI_QuestInfo_CarKey key = QuestPanel<UI_QuestInfo_CarKey>(go, 4, "You found a car key", list, out c);
		key.lblCarKeyCollected = Label(c, "LabelCarKeyCollected", "");
		key.lblCarKeyTotalNeed = Label(c, "LabelCarKeyTotalNeed", "");
		key.lblCarKeyCollectedPercentage = Label(c, "LabelCarKeyPercentage", "");
		key.lblCarKeyActiveOnMap = Label(c, "LabelCarKeyActiveOnMap", "");

		UI_QuestInfo_ThugLife thug = QuestPanel<UI_QuestInfo_ThugLife>(go, 5, "Thug life", list, out c);
		// The thug life panel uses its titled container as its back frame.
		thug.backFrame = c;
		thug.spriteThugLife = Sprite(thug.gameObject, "SpriteThugLife");
		// The thug life sprite's points run from y 400 down to 60; the glass points below run from
		// 450 down to 80.
		thug.startPointThugLife = Go(thug.gameObject, "StartPointThugLife", 0, 400, 0).transform;
		thug.endPointThugLife = Go(thug.gameObject, "EndPointThugLife", 0, 60, 0).transform;
		thug.spriteThugLifeGlass = Sprite(thug.gameObject, "SpriteThugLifeGlass");
		thug.startPointThugLifeGlass = Go(thug.gameObject, "StartPointThugLifeGlass", 0, 450, 0).transform;
		thug.endPointThugLifeGlass = Go(thug.gameObject, "EndPointThugLifeGlass", 0, 80, 0).transform;

		UI_QuestInfo_Air air = QuestPanel<UI_QuestInfo_Air>(go, 6, "Take off the ground, as long as you can", list, out c);
		air.lblCountDown = Label(c, "LabelAirCountDown", "0.0");
		air.lblAir = Label(c, "LabelAir", "0.00");
		air.lblBest = Label(c, "LabelAirBest", "0.0");
		air.lblMoney = Label(c, "LabelAirMoney", "$0");
		air.progressBar = Bar(c, "BarAir");

		UI_QuestInfo_SpeedRecord speed = QuestPanel<UI_QuestInfo_SpeedRecord>(go, 7, "Beat your speed record", list, out c);
		speed.lblCountDown = Label(c, "LabelSpeedCountDown", "0.0");
		speed.lblValueSpeed = Label(c, "LabelSpeedValue", "0");
		speed.lblValueBest = Label(c, "LabelSpeedBestValue", "0");
		speed.lblBest = Label(c, "LabelSpeedBest", "0");
		speed.lblMoney = Label(c, "LabelSpeedMoney", "$0");
		speed.progressBar = Bar(c, "BarSpeed");

		UI_QuestInfo_Chest chest = QuestPanel<UI_QuestInfo_Chest>(go, 8, "Daily chest", list, out c);
		chest.lblMoney = Label(c, "LabelChestMoney", "$0");

		info.questInfoList = list.ToArray();

		// The box that slides in with the money a quest earned; hidden until a quest ends.
		UI_QuestEndBox end = info.questEndBox = Add<UI_QuestEndBox>(go, "QuestEndBox");
		end.uiGamePlayQuestInfo = info;
		end.mainContainer = Go(end.gameObject, "QuestEndContainer", 0, 400, 0);
		end.startPoint = Go(end.gameObject, "StartPoint", 0, 400, 0).transform;
		end.endPoint = Go(end.gameObject, "EndPoint", 0, 200, 0).transform;
		Label(end.mainContainer, "LabelQuestEnd", "Quest completed");
		end.lblMoneyEarned = Label(end.mainContainer, "LabelQuestEndMoney", "$0");
		end.gameObject.SetActive(false);
	}

	/// <summary>A quest panel for quests[index] with its titled container (c), which slides from its start
	/// point above the screen to its end point; the panels share these field names.</summary>
	static T QuestPanel<T>(GameObject parent, int index, string title, List<UI_QuestInfo> list, out GameObject c) where T : UI_QuestInfo {
		// The index picks both the type and the quest, so QuestTypes and quests must share one
		// order.
		QuestData.Quests type = QuestTypes[index];
		T panel = Add<T>(parent, "QuestInfo_" + type);
		panel.questType = type;
		panel.quest = quests[index];
		// The parent is the QUEST_INFO part's object, so this finds that part.
		panel.uiGamePlayQuestInfo = parent.GetComponent<UI_GamePlay_QuestInfo>();
		// The container starts at y 400, the same height as StartPoint.
		c = Go(panel.gameObject, "Container_" + type, 0, 400, 0);
		Label(c, "LabelQuestTitle_" + type, title);
		// GetField here finds only public instance fields. A panel type that declares
		// mainContainer must also declare startPoint and endPoint, or the SetValue calls below
		// fail on a null field.
		if (typeof(T).GetField("mainContainer") != null) {
			typeof(T).GetField("mainContainer").SetValue(panel, c);
			typeof(T).GetField("startPoint").SetValue(panel, Go(panel.gameObject, "StartPoint", 0, 400, 0).transform);
			typeof(T).GetField("endPoint").SetValue(panel, Go(panel.gameObject, "EndPoint", 0, 200, 0).transform);
		}
		list.Add(panel);
		return panel;
	}

	// ------------------------------------------------------------------ UI helpers

	static GameObject Menu<T>(GameObject screen, UI_Menus.Menu type) where T : UI_Menu {
		// Names the menu Menu_<type> and registers it in menus. It returns the GameObject, so
		// callers that need the typed component use GetComponent, as GAME_OVER and HELP do.
		T menu = Add<T>(screen, "Menu_" + type);
		menu.uiMenuType = type;
		menus.Add(menu);
		return menu.gameObject;
	}

	static T Part<T>(GameObject screen, UI_GamePlays.Part type, List<UI_GamePlayPart> parts) where T : UI_GamePlayPart {
		// Names the part Part_<type> and adds it to the caller's list, whose order becomes the
		// part list's order.
		T part = Add<T>(screen, "Part_" + type);
		part.uiGamePlayPartType = type;
		parts.Add(part);
		return part;
	}

	static T OverPart<T>(GameObject menu, GamePlayModes.Mode mode, string text) where T : UI_GameOverPart {
		// Adds a game-over part for one mode, with a container and a label that states the mode's
		// scoring text.
		T part = Add<T>(menu, "Part_GameOver_" + mode);
		part.gamePlayMode = mode;
		part.mainContainer = Go(part.gameObject, "GameOverContainer_" + mode);
		Label(part.mainContainer, "LabelGameOver_" + mode, text);
		return part;
	}

	static BtnMenu MenuBtn(GameObject parent, UI_Menus.Menu menu) {
		// A menu button named after its target menu, which opens that menu.
		BtnMenu b = Btn<BtnMenu>(parent, menu);
		b.menuType = menu;
		return b;
	}

	static void ActionBtn(GameObject parent, BtnActionGame.ActionType action) {
		// The button is told its own action type.
		Btn<BtnActionGame>(parent, action).actionType = action;
	}

	static void BackBtn(GameObject parent) {
		// Back buttons are MENU_BACK action buttons.
		ActionBtn(parent, BtnActionGame.ActionType.MENU_BACK);
	}

	static void SocialBtn(GameObject parent, Social.Url url) {
		// The button is told which URL kind it opens.
		Btn<BtnActionSocial>(parent, url).social = url;
	}

	/// <summary>Ends the run (GameEnd_ByUser) and goes HOME.</summary>
	static UIButton EndBtn(GameObject parent, string where) {
		BtnMenu b = Add<BtnMenu>(parent, "BtnEndGame_" + where);
		b.menuType = UI_Menus.Menu.HOME;
		return b.gameObject.AddComponent<UIButton>();
	}

	/// <summary>
	/// Builds a pop-up on its own object, with the option strings taken from the enum's names in
	/// declaration order.
	/// </summary>
	static void PopUp(GameObject parent, BtnSettingsPopUp.PopUpType type, Type options) {
		GameObject go = Go(parent, "BtnSettingsPopUp_" + type);
		UIPopupList list = go.AddComponent<UIPopupList>();
		// No value chosen yet: the saved setting is loaded later, and any pick must reach it.
		list.items = new List<string>(Enum.GetNames(options));
		BtnSettingsPopUp b = go.AddComponent<BtnSettingsPopUp>();
		// The settings button is told its type and given the list it reads picks from.
		b.popUpType = type;
		b.uiPopUpList = list;
	}
}
