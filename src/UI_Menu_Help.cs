/*
 * Builds the help screen from headline and description pairs written into setUpHelpItems.
 * setUpInitials gives each of the four lists a new empty list. setUpHelpItems then appends every
 * entry to its tab's list through addItem. Once all entries are in, fillUIParentGrid clones
 * helpItemTemplate under that tab's grid and passes each entry to the clone's
 * UI_HelpItem_Template. The lists must exist before any addItem call, and an entry added after the
 * fill calls would sit in its list without ever getting a row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Help screen that builds its rows into four tabs from text written here.
/// </summary>
public class UI_Menu_Help : UI_Menu {

    /// <summary>
    /// Clone source for every row in all four tabs; it is only deactivated, not removed, so it
    /// keeps its place in the scene after setup.
    /// </summary>
    public GameObject helpItemTemplate;

    /// <summary>
    /// Parent objects for the cloned rows, one per tab; each receives one child per entry in its
    /// matching list.
    /// </summary>
    public GameObject tabParentGrid_General;
    public GameObject tabParentGrid_Modes;
    public GameObject tabParentGrid_Quests;
    public GameObject tabParentGrid_Credits;

    /// <summary>
    /// These are public, but setUpInitials assigns new empty lists to all four, so anything set on
    /// them beforehand is discarded before the text below is added.
    /// </summary>
    public List<HelpItemData> uiHelpGeneralList;
    public List<HelpItemData> uiHelpModedList;
    public List<HelpItemData> uiHelpQuestsList;
    public List<HelpItemData> uiHelpCreditsList;

    // setting up 
    public override void setUpInitials() {

        // initializing all lists
        uiHelpGeneralList = new List<HelpItemData>();
        uiHelpModedList = new List<HelpItemData>();
        uiHelpQuestsList = new List<HelpItemData>();
        uiHelpCreditsList = new List<HelpItemData>();

        // Rows are cloned from the template before it is hidden, so the clones start out active.
        setUpHelpItems();
        hideTemplates();
    }

    // initializing text specific text values 
    private void setUpHelpItems() {

        // General
        addItem("Welcome", 
            "We are glad to see you here, lets look at how can we help you, our dear customer",
            uiHelpGeneralList
            );

        // The General tab ends up with ten rows, from Welcome through Advertisements, because rows
        // follow the order of these calls.
        addItem("Giant Map",
            "There is a giant map in free mode, you can travel and get so much fun",
            uiHelpGeneralList
            );

        addItem("Rewards",
            "Check your rewards, there are many ways to earn free money",
            uiHelpGeneralList
            );

        addItem("Quests",
            "There are so many quests, missions to earn money and score in map",
            uiHelpGeneralList
            );

        addItem("Promos",
            "Get free promo codes in our social media and earn free money, etc...",
            uiHelpGeneralList
            );

        addItem("Leaderboards",
            "Connect to your game service provider, and check your friends and leaderboards",
            uiHelpGeneralList
            );
        
        addItem("GPS",
            "Use gps for your location and finding destinations",
            uiHelpGeneralList
            );

        addItem("Teleport",
            "Teleport point to point for fast travel, save time",
            uiHelpGeneralList
            );

		addItem("Daily Chest Quest",
			 "Look at your map that shows the location of rare chests each day",
			 uiHelpGeneralList
			 );

        addItem("Advertisements",
            "We tried to keep the advertisements to minumum to give pleasent game play experince",
			uiHelpGeneralList
            );

        // Modes
        addItem("Lets look at the modes",
            "Game has 4 main modes",
            uiHelpModedList
            );

        // The Modes tab opens with an introductory row, so it holds five rows for the four modes
        // it lists.
        addItem("Free Mode",
            "Explore a giant map, have free fun, quests, chest, missions, thog lifes, ramps, secret places, and so much others",
            uiHelpModedList
            );

        addItem("Traffic mode",
            "Test your traffic skills, and collect money. 1 x score / money bonus",
            uiHelpModedList
            );

        addItem("Taxi mode",
            "Get your customers to their destination in highway traffic. 2 x score / money bonus",
            uiHelpModedList
            );

        addItem("Obstacle mode",
            "How good are your driving skills ? Lets see. 3 x score / money bonus",
            uiHelpModedList
            );

        // Quests
        addItem("What are quests ?",
            "Quests are free map missions, they are everywhere, fun and free to do, you can earn score and money with them",
            uiHelpQuestsList
            );

        // The Quests tab gets nine rows: the introductory row followed by eight quest types.
        addItem("Quest - TAXI",
            "Carry customers whereever they want to go, earn serious money and score. You can check the map for destination.",
            uiHelpQuestsList
            );
        
        addItem("Quest - AMBULANCE",
            "You can save lifes, but time is limited, carry the patients to hospitals, earh cash and money, do not forget to look map",
            uiHelpQuestsList
            );

        addItem("Quest - DRIFT",
            "Are you a drifter or not. Show to the world. Each drift brings more hot cash and score.",
            uiHelpQuestsList
            );

        addItem("Quest - FLAG",
            "How is your driving under pressure ? Get flag to flag, and complete quest if you can.",
            uiHelpQuestsList
            );

        addItem("Quest - THUG LIFE",
            "Time to be cool, but really cool. The coolest thing you can do in a game.",
            uiHelpQuestsList
            );

        addItem("Quest - AIR TIME",
            "Time to take of the ground, up and up for more cash.",
            uiHelpQuestsList
            );

        addItem("Quest - SPEED RECORD",
            "Just beat your old speed record to get very high amount of money.",
            uiHelpQuestsList
            );

        addItem("Quest - CHEST",
            "Chest are rare, but extremely pleasurable, incredible amount of hot cash.",
            uiHelpQuestsList
            );

        // Credits
        addItem("Thank you",
            "For playing our games",
            uiHelpCreditsList
            );

        // The Credits tab gets eight rows, from Thank you through Special Thanks.
        addItem("Social",
            "You can support us and check the latest news by following our social links",
            uiHelpCreditsList
            );

        addItem("Game Engine",
            "Unity",
            uiHelpCreditsList
            );

        addItem("Vehicle Physics",
            "Edy Vehicle Physics",
            uiHelpCreditsList
            );

        addItem("Font",
            "The Fontry",
            uiHelpCreditsList
            );

        addItem("Third Parties",
            "NGUI,  Easy Save, Pool Manager",
            uiHelpCreditsList
            );

        addItem("Company",
            "NSG - Northwind Sample Games",
            uiHelpCreditsList
            );

        // As the last Credits entry, this becomes the bottom row of the Credits grid once it is
        // filled below.
        addItem("Special Thanks",
            "All customers that play our games, family, friends, and anyone who contributed this game",
            uiHelpCreditsList
            );

        // Each tab gets one template clone per entry, in the order the entries were added. Running
        // setup again adds a second set of rows, because existing children are never removed.
        fillUIParentGrid(uiHelpGeneralList, tabParentGrid_General);
        fillUIParentGrid(uiHelpModedList, tabParentGrid_Modes);
        fillUIParentGrid(uiHelpQuestsList, tabParentGrid_Quests);
        fillUIParentGrid(uiHelpCreditsList, tabParentGrid_Credits);
    }

    // add help item to the specific help list (general, modes, quests...)
    private void addItem(string headline, string description, List<HelpItemData> list) {
        // Each call creates its own HelpItemData, so adding the same headline twice simply yields
        // two rows.
        HelpItemData uiHelpItemData = new HelpItemData();
        uiHelpItemData.headline = headline;
        uiHelpItemData.description = description;
        list.Add(uiHelpItemData);
    }

    // fill all items in the parent grid with specific help item data
    private void fillUIParentGrid(List<HelpItemData> list, GameObject parentGrid) {
        // An empty list adds no children, so that tab's grid stays empty.
        for (int i = 0; i < list.Count; i++) {
            // Clones the template under the grid, so the template must carry UI_HelpItem_Template.
            GameObject childItem = NGUITools.AddChild(parentGrid, helpItemTemplate);
            // The component is read from the new clone, not from the template, so each row shows
            // only its own entry.
            UI_HelpItem_Template uiHelpItemTemplate = childItem.GetComponent<UI_HelpItem_Template>();
            uiHelpItemTemplate.setValuesUI(list[i]);
        }
    }

    // set activity to false
    private void hideTemplates() {
        // Hides only the template; rows already cloned stay visible.
        NGUITools.SetActive(helpItemTemplate, false);
    }
}
