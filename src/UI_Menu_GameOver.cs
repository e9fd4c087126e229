/*
 * Game-over menu that shows result sections for each play mode plus shared run statistics.
 * setUpInitials creates the active-part list and hides every part. useUIGameOverPart then shows
 * the part for a mode and records it. updateUI refreshes the recorded parts and fills the labels
 * from DataCenter game and player data. menuClosed clears the record and hides all parts again.
 * Parts are found by a linear search on gamePlayMode, so each mode should appear once in
 * uiGameOverPartList.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Menu_GameOver : UI_Menu {

    public UI_GameOverPart[] uiGameOverPartList = null;

    // !!! dynamically filled, do not set any proper on design time !!!
    public List<UI_GameOverPart> activeUiGameOverPartList = null;

    public UILabel lblCurrentSpeed;
    public UILabel lblCurrentScore;
    public UILabel lblCurrentDistance;
    public UILabel lblCurrentMoney;

    public UILabel lblBestSpeed;
    public UILabel lblBestDistance;

    public UILabel lblTotalScore;
    public UILabel lblTotalMoney;
    public UILabel lblCrashAllowance;

    /// <summary>
    /// Must run before useUIGameOverPart or updateUI, because both use activeUiGameOverPartList,
    /// which starts null.
    /// </summary>
    public override void setUpInitials() {
        activeUiGameOverPartList = new List<UI_GameOverPart>();

        for (int i = 0; i < uiGameOverPartList.Length; i++)
            setActiveUIPart(uiGameOverPartList[i].gamePlayMode, false);
    }

    public override void updateUI() {
        for (int i = 0; i < activeUiGameOverPartList.Count; i++)
            activeUiGameOverPartList[i].updateUI();

        // Speeds are appended without formatting, while distances use one decimal, e.g. 12.36
        // becomes "12.4 KM".
        lblCurrentSpeed.text = DataCenter.Instance.gameData.currentBestSpeed + " KPH";
        lblCurrentScore.text = StringFormatter.getScore(DataCenter.Instance.gameData.currentScore);
        lblCurrentDistance.text = DataCenter.Instance.gameData.currentDistance.ToString("0.0") + " KM";
        lblCurrentMoney.text = StringFormatter.getMoneyAsDollars(DataCenter.Instance.gameData.currentMoney);

        lblBestSpeed.text = DataCenter.Instance.gameData.bestSpeed + " KPH";
        lblBestDistance.text = DataCenter.Instance.gameData.bestDistance.ToString("0.0") + " KM";

        lblTotalScore.text = StringFormatter.getScore(DataCenter.Instance.gameData.totalScore);
        lblTotalMoney.text = StringFormatter.getMoneyAsDollars(DataCenter.Instance.gameData.totalMoney);

        lblCrashAllowance.text = DataCenter.Instance.playerData.playerCrashAllowance.ToString();
    }

    public void useUIGameOverPart(GamePlayModes.Mode gamePlayMode) {
        UI_GameOverPart uiGameOverPart = getUIGameOverPart(gamePlayMode);

        setActiveUIPart(uiGameOverPart.gamePlayMode, true);

        // The Contains check keeps a part from being listed twice when the same mode is used again
        // before the menu closes.
        if (!activeUiGameOverPartList.Contains(uiGameOverPart)) {
            activeUiGameOverPartList.Add(uiGameOverPart);
        }
    }

    private void setActiveUIPart(GamePlayModes.Mode gamePlayMode, bool active) {
        UI_GameOverPart uiGameOverPart = getUIGameOverPart(gamePlayMode);

        // reset runs whether the part is being shown or hidden, and setUp runs only when showing,
        // so a part shown again starts after a reset.
        uiGameOverPart.reset();
        uiGameOverPart.setActivePart(active);
        // Both the part's own container, through setActivePart, and its GameObject are toggled.
        NGUITools.SetActive(uiGameOverPart.gameObject, active);

        if (active)
            uiGameOverPart.setUp();
    }

    private UI_GameOverPart getUIGameOverPart(GamePlayModes.Mode gamePlayMode) {
        UI_GameOverPart uiGameOverPart = null;

        for (int i = 0; i < uiGameOverPartList.Length; i++) {
            // Returns the first part whose mode matches, so any later part with the same mode is
            // never reached.
            if (uiGameOverPartList[i].gamePlayMode == gamePlayMode) {
                uiGameOverPart = uiGameOverPartList[i];
                break;
            }
        }

        // If no part matches, the result stays null and the missing mode is logged.
        if (uiGameOverPart == null)
            log("NULL part: " + gamePlayMode.ToString() + ". Please set part enum type, and check all parts");

        return uiGameOverPart;
    }

    protected override void menuClosed()
    {
        // Because the list is cleared, updateUI refreshes no parts after closing until
        // useUIGameOverPart is called again.
        activeUiGameOverPartList.Clear();

        for (int i = 0; i < uiGameOverPartList.Length; i++)
            setActiveUIPart(uiGameOverPartList[i].gamePlayMode, false);
    }

    public void reset() {

    }

    public void log(string info) {
        // Prefixes the class name so these messages can be told apart in the shared debug log.
        MasterDebug.log("UI_Menu_GameOver: " + info);
    }
}
