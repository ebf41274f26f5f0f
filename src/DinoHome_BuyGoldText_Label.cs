/*
 * Writes the gold amount for a purchase pack each time the object is enabled. The amount is
 * DF_Enemy.Gold for the player's current level, multiplied by 20, 50 or 80 for pack1, pack2 or
 * pack3, and formatted with ChangeNumberToUnit.ChangeToUnit. For example, a Gold result of 100
 * gives 5000 for pack2. Any other pack string leaves the text unchanged.
 */
using UnityEngine.UI;
using UnityEngine;

public class DinoHome_BuyGoldText_Label : MonoBehaviour {

    public string pack;
    public Text showText;

    // Use this for initialization
    void OnEnable ()
    {
        SetLabel();
    }

    private void SetLabel()
    {
        if (pack == "moreGold_pack1")
        {
            showText.text = "Receive "
                          + ChangeNumberToUnit.ChangeToUnit(DinoEquationFormula.DF_Enemy.Gold(StaticStatus_Player.NowPlayer.nowLevel) * 20)
                          + " gold immediately";
        }
        else if (pack == "moreGold_pack2")
        {
            showText.text = "Receive "
                          + ChangeNumberToUnit.ChangeToUnit(DinoEquationFormula.DF_Enemy.Gold(StaticStatus_Player.NowPlayer.nowLevel) * 50)
                          + " gold immediately";
        }
        else if (pack == "moreGold_pack3")
        {
            showText.text = "Receive "
                          + ChangeNumberToUnit.ChangeToUnit(DinoEquationFormula.DF_Enemy.Gold(StaticStatus_Player.NowPlayer.nowLevel) * 80)
                          + " gold immediately";
        }
    }
}
