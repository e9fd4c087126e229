/*
 * Plain data for one help entry, holding the headline and description set through setValuesData.
 */
using UnityEngine;

public class HelpItemData {

    public string headline;
    public string description;

    public void setValuesData(string headline, string description) {
        this.headline = headline;
        this.description = description;
    }
}
