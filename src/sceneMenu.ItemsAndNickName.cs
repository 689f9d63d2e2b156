/*
 * Drives the menu's popups for items, magic books, dragon and hero shops, the skill upgrade, a
 * timed free-ruby reward, and PlayFab nickname registration and score posting. Each
 * onClick...ByNum handler stores the chosen slot in a popoupXxxIndex field and calls the matching
 * refresh method. That method reads levels from DataManager and tables from LevelManager, toggles
 * the selection and dark objects, and builds the name, price and description text. The get...Data
 * and ...ShowStr helpers format one effect value through MoneyManager.getMoney. The skill handlers
 * change DataManager.cur, save, then redraw. Nickname handling logs in with the nickname as the
 * PlayFab custom ID, stores the returned PlayFab ID, and sets the display name to a Base64 form of
 * the typed text.
 */
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using DG.Tweening;
using System.Collections.Generic;
using System;
using UnityEngine.Advertisements;
using Random = UnityEngine.Random;

using PlayFab;
using PlayFab.ClientModels;

public partial class sceneMenu : SceneSingleton<sceneMenu>
{
    /// <summary>
    /// Rebuilds the item popup for popoupItemIndex. It highlights the chosen slot, shows a dark
    /// object on every slot at level 0, then fills in the name, price and description. Owned items
    /// (level above 0) get the upgrade group and a current-to-next effect line. Unowned items get
    /// the buy group, a ruby open price and the level-1 effect.
    /// </summary>
    public void refreshPopupItem()
    {
        string strItemTail = " " + I18NManager.Get("GOLD");
        string strItemRubyTail = " " + I18NManager.Get("RUBY");

        // The selectItem entry whose index equals popoupItemIndex is the only one left active; an
        // index outside the array turns them all off.
        for (int i = 0; i < selectItem.Length; i++)
        {
            GameObject selectObj = selectItem[i];
            if (popoupItemIndex == i)
            {
                selectObj.SetActive(true);
            }
            else
            {
                selectObj.SetActive(false);
            }
        }

        for (int i = 0; i < darkItem.Length; i++)
        {
            // The dark object is shown only for items at level 0 or below, which marks the items
            // not yet bought.
            int itemLv = Singleton<DataManager>.instance.getItemLv(i);
            GameObject selectObj = darkItem[i];
            if (itemLv > 0)
            {
                selectObj.SetActive(false);
            }
            else
            {
                selectObj.SetActive(true);
            }
        }

        int lv = Singleton<DataManager>.instance.getItemLv(popoupItemIndex);
        string strDesc = I18NManager.GetLocalI18N("ITEM_DESC" + (popoupItemIndex + 1));
        
        // A table max of 0 means the level has no cap. Otherwise reaching the max shows "MAX":
        // with max 10, lv 10 gives " Lv.MAX" and lv 9 gives " Lv.9". bMax also drops the "-> next"
        // part of the description.
        int max = Singleton<LevelManager>.instance.ITEM_LEVEL_MAX[popoupItemIndex];
        string strLv = null;
        bool bMax = false;
        if (lv >= max && max != 0)
        {
            strLv = "MAX";
            bMax = true;
        }
        else
        {
            strLv = lv.ToString();
        }
        // The name line starts with a space and the level, e.g. " Lv.3 " followed by the localized
        // name looked up by the 1-based key ITEM_NAME(index+1).
        textPopupItemName.text = " Lv." + strLv + " " + I18NManager.GetLocalI18N("ITEM_NAME" + (popoupItemIndex + 1));

        if (lv > 0)
        {
            popupItemGroupUpgrade.SetActive(true);
            popupItemGroupBuy.SetActive(false);

            double upPrice = 0d;
            string strUpPrice = null;
            // Items 2 and 6 are priced in ruby and grow geometrically with ITEM_UPGRADE_ADD. Every
            // other item asks LevelManager for a gold price that depends on the level alone.
            if (popoupItemIndex == 2 || popoupItemIndex == 6)
            {
                double start = 0d;
                // Item 2 starts from its effect-start value with exponent lv-1; item 6 starts from
                // its open price with exponent lv. With start 100, add 2 and lv 3, item 2 costs
                // 100*2^2 = 400 and item 6 costs 100*2^3 = 800.
                if (popoupItemIndex == 2)
                {
                    start = Singleton<LevelManager>.instance.ITEM_EFFECT_START[popoupItemIndex];
                    upPrice = start * Math.Pow(Singleton<LevelManager>.instance.ITEM_UPGRADE_ADD, lv - 1);
                }
                else if (popoupItemIndex == 6)
                {
                    start = Singleton<LevelManager>.instance.ITEM_OPEN_PRICE[popoupItemIndex];
                    upPrice = start * Math.Pow(Singleton<LevelManager>.instance.ITEM_UPGRADE_ADD, lv);
                }
                strUpPrice = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(upPrice, MoneyManager.GameType.MoneyType_One) + strItemRubyTail, GameDef.DEF_RUBY_COLOR);
                // The ruby price follows the label on the same line, whereas the gold price in the
                // other branch is put on a line of its own.
                textPopupItemPrice.text = I18NManager.GetLocalI18N("UPGRADE_PRICE") + strUpPrice;
            }
            else
            {
                upPrice = Singleton<LevelManager>.instance.getItemUpgradePrice(lv);
                strUpPrice = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(upPrice, MoneyManager.GameType.MoneyType_Three) + strItemTail, GameDef.DEF_COIN_COLOR);
                textPopupItemPrice.text = I18NManager.GetLocalI18N("UPGRADE_PRICE") + "\n" + strUpPrice;
            }

            // Both calls pass popoupItemIndex, which getItemData also uses to read its tables. lv
            // + 1 is computed even at the cap, but its text is only used when bMax is false.
            string currData = getItemData(popoupItemIndex, lv);
            string nextData = getItemData(popoupItemIndex, lv + 1);
            // The effect line reads "(+current -> +next)", or "(+current)" at the cap, under the
            // localized description.
            strDesc += "\n";
            strDesc += "(+";
            if (!bMax)
            {
                strDesc += currData + " -> +" + nextData;
            }
            else
            {
                strDesc += currData;
            }
            strDesc += ")";

            // Items 0 to 2 also get a skill-damage line from getItemAddDamage in percent. It uses
            // the raw double rather than getMoney formatting.
            if (popoupItemIndex <= 2)
            {
                double skillCurrData = Singleton<LevelManager>.instance.getItemAddDamage(popoupItemIndex, lv);
                double skillNextData = Singleton<LevelManager>.instance.getItemAddDamage(popoupItemIndex, lv + 1);
                strDesc += "\n";
                strDesc += "(+";
                if (!bMax)
                {
                    strDesc += skillCurrData + "% -> +" + skillNextData + "%";
                }
                else
                {
                    strDesc += skillCurrData + "%";
                }
                strDesc += ")";
            }
        }
        else
        {
            popupItemGroupBuy.SetActive(true);
            popupItemGroupUpgrade.SetActive(false);

            // The open price is joined as getItemOpenPrice returns it, with no getMoney
            // formatting.
            string strOpenPrice = Util.GetColorText(Singleton<LevelManager>.instance.getItemOpenPrice(popoupItemIndex) + strItemRubyTail, GameDef.DEF_RUBY_COLOR);
            textPopupItemPrice.text = I18NManager.GetLocalI18N("PRICE") + strOpenPrice;
            // An unowned item shows its level-1 effect, taken from the table's start value and
            // formatted by getItemShowStr with the same percent rules as getItemData.
            double data = Singleton<LevelManager>.instance.ITEM_EFFECT_START[popoupItemIndex];
            strDesc += "\n";
            strDesc += "(+";
            strDesc += getItemShowStr(popoupItemIndex, data);
            strDesc += ")";
        }
        textPopupItemDesc.text = strDesc;
    }

    /// <summary>
    /// Builds the magic-book popup the same way as the item popup. It adds two description lines
    /// (power and effect) and the point balance, then refreshes the receive label. Unlike the item
    /// popup it does not switch buy and upgrade groups.
    /// </summary>
    public void refreshPopupMagicBook()
    {
        string strMagicBookTail = " Point";

        for (int i = 0; i < selectMagicBook.Length; i++)
        {
            GameObject selectObj = selectMagicBook[i];
            if (popoupMagicBookIndex == i)
            {
                selectObj.SetActive(true);
            }
            else
            {
                selectObj.SetActive(false);
            }
        }

        for (int i = 0; i < darkMagicBook.Length; i++)
        {
            int MagicBookLv = Singleton<DataManager>.instance.getMagicBookLv(i);
            GameObject selectObj = darkMagicBook[i];
            if (MagicBookLv > 0)
            {
                selectObj.SetActive(false);
            }
            else
            {
                selectObj.SetActive(true);
            }
        }

        int lv = Singleton<DataManager>.instance.getMagicBookLv(popoupMagicBookIndex);
        string strDesc = I18NManager.GetLocalI18N("MAGICBOOK_DESC" + (popoupMagicBookIndex + 1));

        // The cap rule is the same as in the item popup: a max of 0 means no cap.
        int max = Singleton<LevelManager>.instance.MAGIC_BOOK_LEVEL_MAX[popoupMagicBookIndex];
        string strLv = null;
        bool bMax = false;
        if (lv >= max && max != 0)
        {
            strLv = "MAX";
            bMax = true;
        }
        else
        {
            strLv = lv.ToString();
        }
        textPopupMagicBookName.text = " Lv." + strLv + " " + I18NManager.GetLocalI18N("MAGICBOOK_NAME" + (popoupMagicBookIndex + 1));

        if (lv > 0)
        {
            double addmoney = 0d;
            string strMoney = null;
            // The upgrade price depends only on the level, not on which book is shown.
            addmoney = Singleton<LevelManager>.instance.getMagicBookUpgradePrice(lv);
            strMoney = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(addmoney, MoneyManager.GameType.MoneyType_Three) + strMagicBookTail, GameDef.DEF_COIN_COLOR);
            textPopupMagicBookPrice.text = I18NManager.GetLocalI18N("UPGRADE_PRICE") + "\n" + strMoney;

            // Power and effect come from LevelManager at the current and next level, and both
            // helpers append "%".
            string currMagicData = getMagicBookPowerData(popoupMagicBookIndex, lv);
            string nextMagicData = getMagicBookPowerData(popoupMagicBookIndex, lv + 1);
            strDesc += "\n";
            strDesc += "( ";
            if (!bMax)
            {
                strDesc += I18NManager.GetLocalI18N("MAGICBOOK_POWER") + " : " + currMagicData + " -> " + nextMagicData;
            }
            else
            {
                strDesc += I18NManager.GetLocalI18N("MAGICBOOK_POWER") + " : " + currMagicData;
            }
            strDesc += " )";
            string currData = getMagicBookEffectData(popoupMagicBookIndex, lv);
            string nextData = getMagicBookEffectData(popoupMagicBookIndex, lv + 1);
            strDesc += "\n";
            strDesc += "( ";
            if (!bMax)
            {
                strDesc += getMagicBookEffectString(popoupMagicBookIndex) + " : +" + currData + " -> +" + nextData;
            }
            else
            {
                strDesc += getMagicBookEffectString(popoupMagicBookIndex) + " : +" + currData;
            }
            strDesc += " )";
        }
        else
        {
            // Unowned books show the raw start values from the tables with "%" appended, without
            // getMoney formatting.
            string strOpenPrice = Util.GetColorText(Singleton<LevelManager>.instance.getMagicBookOpenPrice(popoupMagicBookIndex) + strMagicBookTail, GameDef.DEF_RUBY_COLOR);
            textPopupMagicBookPrice.text = I18NManager.GetLocalI18N("PRICE") + strOpenPrice;

            double magic = Singleton<LevelManager>.instance.MAGIC_BOOK_POWER_START[popoupMagicBookIndex];
            double data = Singleton<LevelManager>.instance.MAGIC_BOOK_EFFECT_START[popoupMagicBookIndex];
            strDesc += "\n";
            strDesc += "( ";
            strDesc += I18NManager.GetLocalI18N("MAGICBOOK_POWER") + " : " + magic + "%";
            strDesc += " )";
            strDesc += "\n";
            strDesc += "( ";
            strDesc += getMagicBookEffectString(popoupMagicBookIndex) + " : +" + data + "%";
            strDesc += " )";
        }
        textPopupMagicBookDesc.text = strDesc;

        // The spendable magic-book points sit under the description in parentheses, followed by
        // the " Point" tail.
        textPopupMagicBookPoint.text = "(" + Singleton<MoneyManager>.instance.getMoney(DataManager.cur.magicBookPoint, MoneyManager.GameType.MoneyType_One) + strMagicBookTail + ")";

        // This is called last so the receive label is redrawn together with the rest of the popup.
        refreshPopupMagicBookReceiveTime();
    }

    /// <summary>
    /// Sets the receive label only once magicBookTime has run down to 0 or below; while time
    /// remains the label keeps the text it had.
    /// </summary>
    public void refreshPopupMagicBookReceiveTime()
    {
        if (DataManager.cur.magicBookTime <= 0f)
        {
            textPopupMagicBookPointGet.text = I18NManager.Get("MAGICBOOK_RECEIVE");
        }
    }

    /// <summary>
    /// Builds the dragon-shop popup from dragon item levels, priced in points, with the current
    /// bossPoint balance at the top.
    /// </summary>
    public void refreshPopupDragonShop()
    {
        string strDragonShopTail = " Point";

        // The balance is joined as the raw value, without getMoney formatting.
        textPopupDragonShopPoint.text = I18NManager.GetLocalI18N("POINT_NOW") + " : " + DataManager.cur.bossPoint;

        for (int i = 0; i < selectDragonShop.Length; i++)
        {
            GameObject selectObj = selectDragonShop[i];
            if (popoupDragonShopIndex == i)
            {
                selectObj.SetActive(true);
            }
            else
            {
                selectObj.SetActive(false);
            }
        }

        for (int i = 0; i < darkDragonShop.Length; i++)
        {
            int lv = Singleton<DataManager>.instance.getDragonItemLv(i);
            GameObject selectObj = darkDragonShop[i];
            if (lv > 0)
            {
                selectObj.SetActive(false);
            }
            else
            {
                selectObj.SetActive(true);
            }
        }

        int DragonShopLv = Singleton<DataManager>.instance.getDragonItemLv(popoupDragonShopIndex);
        string strDesc = I18NManager.GetLocalI18N("DRAGON_ITEM_DESC" + (popoupDragonShopIndex + 1));

        int max = Singleton<LevelManager>.instance.DRAGON_ITEM_LEVEL_MAX[popoupDragonShopIndex];
        string strLv = null;
        bool bMax = false;
        // Here too a max of 0 means no level cap.
        if (DragonShopLv >= max && max != 0)
        {
            strLv = "MAX";
            bMax = true;
        }
        else
        {
            strLv = DragonShopLv.ToString();
        }
        textPopupDragonShopName.text = " Lv." + strLv + " " + I18NManager.GetLocalI18N("DRAGON_ITEM_NAME" + (popoupDragonShopIndex + 1));

        if (DragonShopLv > 0)
        {
            popupDragonShopGroupUpgrade.SetActive(true);
            popupDragonShopGroupBuy.SetActive(false);
            double addmoney = 0d;
            string strMoney = null;
            // The dragon upgrade price depends on the level only.
            addmoney = Singleton<LevelManager>.instance.getDragonItemUpgradePrice(DragonShopLv);
            strMoney = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(addmoney, MoneyManager.GameType.MoneyType_One) + strDragonShopTail, GameDef.DEF_COIN_COLOR);
            textPopupDragonShopPrice.text = I18NManager.GetLocalI18N("UPGRADE_PRICE") + strMoney;

            string currData = getDragonItemData(popoupDragonShopIndex, DragonShopLv);
            string nextData = getDragonItemData(popoupDragonShopIndex, DragonShopLv + 1);
            // Owned dragon items get an empty line before the effect, where the item popup uses a
            // single line break.
            strDesc += "\n";
            strDesc += "\n";
            strDesc += "(+";
            if (!bMax)
            {
                strDesc += currData + " -> +" + nextData;
            }
            else
            {
                strDesc += currData;
            }
            strDesc += ")";
        }
        else
        {
            popupDragonShopGroupBuy.SetActive(true);
            popupDragonShopGroupUpgrade.SetActive(false);
            string strOpenPrice = Util.GetColorText(Singleton<LevelManager>.instance.getDragonItemOpenPrice(popoupDragonShopIndex) + strDragonShopTail, GameDef.DEF_COIN_COLOR);
            textPopupDragonShopPrice.text = I18NManager.GetLocalI18N("PRICE") + strOpenPrice;
            // The level-1 effect comes straight from DRAGON_ITEM_EFFECT_START and is formatted by
            // getDragonItemShowStr.
            double data = Singleton<LevelManager>.instance.DRAGON_ITEM_EFFECT_START[popoupDragonShopIndex];
            strDesc += "\n";
            strDesc += "(+";
            strDesc += getDragonItemShowStr(popoupDragonShopIndex, data);
            strDesc += ")";
        }
        textPopupDragonShopDesc.text = strDesc;
    }

    /// <summary>
    /// Uses the same layout as the dragon shop but for hero items, showing the arenaPoint balance.
    /// </summary>
    public void refreshPopupHeroShop()
    {
        string strHeroShopTail = " Point";

        textPopupHeroShopPoint.text = I18NManager.GetLocalI18N("POINT_NOW") + " : " + DataManager.cur.arenaPoint;

        for (int i = 0; i < selectHeroShop.Length; i++)
        {
            GameObject selectObj = selectHeroShop[i];
            if (popoupHeroShopIndex == i)
            {
                selectObj.SetActive(true);
            }
            else
            {
                selectObj.SetActive(false);
            }
        }

        for (int i = 0; i < darkHeroShop.Length; i++)
        {
            int lv = Singleton<DataManager>.instance.getHeroItemLv(i);
            GameObject selectObj = darkHeroShop[i];
            if (lv > 0)
            {
                selectObj.SetActive(false);
            }
            else
            {
                selectObj.SetActive(true);
            }
        }

        int HeroShopLv = Singleton<DataManager>.instance.getHeroItemLv(popoupHeroShopIndex);
        string strDesc = I18NManager.GetLocalI18N("HERO_ITEM_DESC" + (popoupHeroShopIndex + 1));

        // A max of 0 again means no cap.
        int max = Singleton<LevelManager>.instance.HERO_ITEM_LEVEL_MAX[popoupHeroShopIndex];
        string strLv = null;
        bool bMax = false;
        if (HeroShopLv >= max && max != 0)
        {
            strLv = "MAX";
            bMax = true;
        }
        else
        {
            strLv = HeroShopLv.ToString();
        }
        textPopupHeroShopName.text = " Lv." + strLv + " " + I18NManager.GetLocalI18N("HERO_ITEM_NAME" + (popoupHeroShopIndex + 1));

        if (HeroShopLv > 0)
        {
            popupHeroShopGroupUpgrade.SetActive(true);
            popupHeroShopGroupBuy.SetActive(false);
            double addmoney = 0d;
            string strMoney = null;
            // Unlike the dragon shop, the hero upgrade price depends on both the slot and the
            // level.
            addmoney = Singleton<LevelManager>.instance.getHeroItemUpgradePriceNew(popoupHeroShopIndex, HeroShopLv);
            strMoney = Util.GetColorText(Singleton<MoneyManager>.instance.getMoney(addmoney, MoneyManager.GameType.MoneyType_One) + strHeroShopTail, GameDef.DEF_COIN_COLOR);
            textPopupHeroShopPrice.text = I18NManager.GetLocalI18N("UPGRADE_PRICE") + strMoney;

            string currData = getHeroItemData(popoupHeroShopIndex, HeroShopLv);
            string nextData = getHeroItemData(popoupHeroShopIndex, HeroShopLv + 1);
            strDesc += "\n";
            strDesc += "\n";
            strDesc += "(+";
            if (!bMax)
            {
                strDesc += currData + " -> +" + nextData;
            }
            else
            {
                strDesc += currData;
            }
            strDesc += ")";
        }
        else
        {
            popupHeroShopGroupBuy.SetActive(true);
            popupHeroShopGroupUpgrade.SetActive(false);
            string strOpenPrice = Util.GetColorText(Singleton<LevelManager>.instance.getHeroItemOpenPrice(popoupHeroShopIndex) + strHeroShopTail, GameDef.DEF_COIN_COLOR);
            textPopupHeroShopPrice.text = I18NManager.GetLocalI18N("PRICE") + strOpenPrice;
            double data = Singleton<LevelManager>.instance.HERO_ITEM_EFFECT_START[popoupHeroShopIndex];
            strDesc += "\n";
            strDesc += "(+";
            // getHeroItemShowStr shows slots 4 and 5 as plain numbers and every other slot as a
            // percent.
            strDesc += getHeroItemShowStr(popoupHeroShopIndex, data);
            strDesc += ")";
        }
        textPopupHeroShopDesc.text = strDesc;
    }

    /// <summary>
    /// Formats one item effect value for display. Slots 3, 5, 6, 8 and 9 hold fractions and are
    /// scaled to a percent, so 0.05 becomes getMoney(5) + "%". Slot 4 is already a percent. All
    /// other slots are plain numbers.
    /// </summary>
    public string getItemShowStr(int i, double data)
    {
        string desc = string.Empty;
        if (i == 3 || i == 5 || i == 6 || i == 8 || i == 9)
        {
            desc = Singleton<MoneyManager>.instance.getMoney(data * 100d, MoneyManager.GameType.MoneyType_One) + "%";
        }
        else if (i == 4)
        {
            desc = Singleton<MoneyManager>.instance.getMoney(data, MoneyManager.GameType.MoneyType_One) + "%";
        }
        else
        {
            desc = Singleton<MoneyManager>.instance.getMoney(data, MoneyManager.GameType.MoneyType_One);
        }
        return desc;
    }
    /// <summary>
    /// Dragon item slot 4 is a plain number; every other slot gets a "%" suffix.
    /// </summary>
    public string getDragonItemShowStr(int i, double data)
    {
        string desc = string.Empty;
        if (i == 4)
        {
            desc = Singleton<MoneyManager>.instance.getMoney(data, MoneyManager.GameType.MoneyType_One);
        }
        else
        {
            desc = Singleton<MoneyManager>.instance.getMoney(data, MoneyManager.GameType.MoneyType_One) + "%";
        }
        return desc;
    }

    /// <summary>
    /// Hero item slots 4 and 5 are plain numbers; the rest get "%".
    /// </summary>
    public string getHeroItemShowStr(int i, double data)
    {
        string desc = string.Empty;
        if (i == 4 || i == 5)
        {
            desc = Singleton<MoneyManager>.instance.getMoney(data, MoneyManager.GameType.MoneyType_One);
        }
        else
        {
            desc = Singleton<MoneyManager>.instance.getMoney(data, MoneyManager.GameType.MoneyType_One) + "%";
        }
        return desc;
    }

    /// <summary>
    /// Devil item slot 3 is a plain number; every other slot gets "%".
    /// </summary>
    public string getDevilItemShowStr(int i, double data)
    {
        string desc = string.Empty;
        if (i == 3)
        {
            desc = Singleton<MoneyManager>.instance.getMoney(data, MoneyManager.GameType.MoneyType_One);
        }
        else
        {
            desc = Singleton<MoneyManager>.instance.getMoney(data, MoneyManager.GameType.MoneyType_One) + "%";
        }

        return desc;
    }

    /// <summary>
    /// Returns an item's effect at a level as display text. The branch is picked by i, but the
    /// start and step values are read at popoupItemIndex, so the result fits i only when the two
    /// are equal, as in refreshPopupItem. Slots 3 to 9 grow linearly; the rest grow geometrically.
    /// </summary>
    public string getItemData(int i, int lv)
    {
        double addData = 0d;
        double add = Singleton<LevelManager>.instance.ITEM_EFFECT_ADD[popoupItemIndex];
        string data = string.Empty;
        if (i == 3 || i == 5 || i == 6 || i == 8 || i == 9)
        {
            // Linear growth counts from level 1. With start 0.1, step 0.02 and lv 3 the value is
            // 0.1 + 0.02*2 = 0.14, shown as 14%.
            addData = Singleton<LevelManager>.instance.ITEM_EFFECT_START[popoupItemIndex] + add * (lv - 1);
            addData = addData * 100d;
            data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One) + "%";
        }
        else if (i == 4)
        {
            // Slot 4 grows linearly like slot 3, but it is already a percent, so it is not scaled
            // by 100.
            addData = Singleton<LevelManager>.instance.ITEM_EFFECT_START[popoupItemIndex] + add * (lv - 1);
            data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One) + "%";
        }
        else if (i == 7)
        {
            // Slot 7 grows linearly and is shown as a plain number.
            addData = Singleton<LevelManager>.instance.ITEM_EFFECT_START[popoupItemIndex] + add * (lv - 1);
            data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One);
        }
        else
        {
            // Geometric growth: start 10, factor 1.5 and lv 3 give 10 * 1.5^2 = 22.5. At lv 1 the
            // exponent is 0, so the value is the start.
            addData = Singleton<LevelManager>.instance.ITEM_EFFECT_START[popoupItemIndex] * Math.Pow(add, lv - 1);
            data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One);
        }
        return data;
    }

    /// <summary>
    /// The i argument is not read; the book comes from popoupMagicBookIndex.
    /// </summary>
    public string getMagicBookPowerData(int i, int lv)
    {
        double addData = 0d;
        string data = string.Empty;
        
        addData = Singleton<LevelManager>.instance.getMagicBookPower(popoupMagicBookIndex, lv);
        data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One);
        return data + "%";
    }

    /// <summary>
    /// Maps book slots 0 to 4 to localized effect labels; any other slot returns an empty string.
    /// </summary>
    public string getMagicBookEffectString(int i)
    {
        string data = string.Empty;
        if (i == 0) data = I18NManager.GetLocalI18N("MAGIC_POWER");
        else if (i == 1) data = I18NManager.GetLocalI18N("SKILL_DAMAGE");
        else if (i == 2) data = I18NManager.GetLocalI18N("MANA");
        else if (i == 3) data = I18NManager.GetLocalI18N("ADD_EXP");
        else if (i == 4) data = I18NManager.GetLocalI18N("GET_GOLD");
        return data;
    }

    /// <summary>
    /// Like getMagicBookPowerData, it reads popoupMagicBookIndex instead of i and appends "%".
    /// </summary>
    public string getMagicBookEffectData(int i, int lv)
    {
        double addData = 0d;
        string data = string.Empty;

        addData = Singleton<LevelManager>.instance.getMagicBookEffect(popoupMagicBookIndex, lv);
        data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One);
        return data + "%";
    }

    /// <summary>
    /// Grows linearly from DRAGON_ITEM_EFFECT_START at level 1, read at popoupDragonShopIndex;
    /// start 5, step 1 and lv 4 give 8. Slot 4 is a plain number and the others are percents.
    /// </summary>
    public string getDragonItemData(int i, int lv)
    {
        double addData = 0d;
        double add = Singleton<LevelManager>.instance.DRAGON_ITEM_EFFECT_ADD[popoupDragonShopIndex];
        string data = string.Empty;
        addData = Singleton<LevelManager>.instance.DRAGON_ITEM_EFFECT_START[popoupDragonShopIndex] + add * (lv - 1);
        if (i == 4)
        {
            data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One);
        }
        else
        {
            data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One) + "%";
        }
        return data;
    }

    /// <summary>
    /// Uses the same linear rule for hero items at popoupHeroShopIndex; in this method only slot 5
    /// is shown without "%".
    /// </summary>
    public string getHeroItemData(int i, int lv)
    {
        double addData = 0d;
        double add = Singleton<LevelManager>.instance.HERO_ITEM_EFFECT_ADD[popoupHeroShopIndex];
        string data = string.Empty;
        addData = Singleton<LevelManager>.instance.HERO_ITEM_EFFECT_START[popoupHeroShopIndex] + add * (lv - 1);
        if (i == 5)
        {
            data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One);
        }
        else
        {
            data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One) + "%";
        }
        return data;
    }

    /// <summary>
    /// Uses the same linear rule for devil items at popoupDevilShopIndex; slot 3 is a plain number
    /// and the others are percents.
    /// </summary>
    public string getDevilItemData(int i, int lv)
    {
        double addData = 0d;
        double add = Singleton<LevelManager>.instance.DEVIL_ITEM_EFFECT_ADD[popoupDevilShopIndex];
        string data = string.Empty;
        addData = Singleton<LevelManager>.instance.DEVIL_ITEM_EFFECT_START[popoupDevilShopIndex] + add * (lv - 1);
        if (i == 3)
        {
            data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One);
        }
        else
        {
            data = Singleton<MoneyManager>.instance.getMoney(addData, MoneyManager.GameType.MoneyType_One) + "%";
        }
        return data;
    }



    /// <summary>
    /// Slot buttons only store the index and redraw; no level or balance changes here.
    /// </summary>
    public void onClickPopupItemByNum(int num)
    {
        popoupItemIndex = num;
        refreshPopupItem();
    }
    public void onClickPopupMagicBookByNum(int num)
    {
        // Slots at or past DEF_MAGIC_BOOK_OPEN show a "not open yet" message and leave the current
        // selection unchanged.
        if (num >= GameDef.DEF_MAGIC_BOOK_OPEN)
        {
            string noticeStr = I18NManager.GetLocalI18N("NOT_OPEN_YET");
            SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, noticeStr, null);
            return;
        }
        popoupMagicBookIndex = num;
        // Selecting an owned book also makes it the active magicBookType and saves it. An unowned
        // book is only previewed.
        if (Singleton<DataManager>.instance.getMagicBookLv(popoupMagicBookIndex) > 0)
        {
            DataManager.cur.magicBookType = num;
            DataManager.saveData(false);
        }
        refreshPopupMagicBook();
    }

    public void onClickPopupDragonShopByNum(int num)
    {
        popoupDragonShopIndex = num;
        refreshPopupDragonShop();
    }
    public void onClickPopupHeroShopByNum(int num)
    {
        popoupHeroShopIndex = num;
        refreshPopupHeroShop();
    }
    public void onClickPopupDevilShopByNum(int num)
    {
        popoupDevilShopIndex = num;
        refreshPopupDevilShop();
    }

    public void onClickMenuPopupSkillByNum(int num)
    {
        popoupSkillIndex = num;
        refreshPopupSkill();
    }

    /// <summary>
    /// Asks for confirmation, then resets the selected skill to level 1 and refunds in coin the
    /// upgrade price of each level from 1 up to lv-1. At lv 4 it returns the prices for levels 1, 2
    /// and 3. A skill at level 1 or 0 runs no loop and nothing changes.
    /// </summary>
    public void onClickMenuPopupSkillInit()
    {
        string skillInitStr = I18NManager.GetLocalI18N("INIT_DESC");
        SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_YesNo, skillInitStr, delegate ()
        {
            // lv is read before the loop, so setting the level to 1 inside it does not shorten the
            // refund. Each pass also saves and redraws.
            int lv = Singleton<DataManager>.instance.getSkillLv(popoupSkillIndex);
            for (int i = 1; i < lv; i++)
            {
                double upPrice = Singleton<LevelManager>.instance.getSkillUpgradePrice(popoupSkillIndex, i);
                DataManager.cur.coin = DataManager.cur.coin + upPrice;
                Singleton<DataManager>.instance.setSkillLv(popoupSkillIndex, 1);
                DataManager.saveData(true);
                refreshCoin();
                refreshPopupSkill();
            }
        });
    }

    /// <summary>
    /// Level 0 means the skill is not owned, so it is bought with ruby. Any higher level is
    /// upgraded with coin at the price for the current level. Failing either balance check only
    /// shows a message.
    /// </summary>
    public void onClickMenuPopupSkillUpgrade()
    {
        int lv = Singleton<DataManager>.instance.getSkillLv(popoupSkillIndex);
        // The balances are read once here, and the checks below compare against these copies.
        double coin = DataManager.cur.coin;
        double ruby = DataManager.cur.ruby;
        if (lv > 0)
        {
            //UPGRADE
            double upPrice = Singleton<LevelManager>.instance.getSkillUpgradePrice(popoupSkillIndex, lv);
            if (coin >= upPrice)
            {
                DataManager.cur.coin = DataManager.cur.coin - upPrice;
                Singleton<DataManager>.instance.setSkillLv(popoupSkillIndex, lv + 1);
                DataManager.saveData(true);
                refreshCoin();
                refreshPopupSkill();
            }
            else
            {
                string noticeStr = I18NManager.GetLocalI18N("NOT_ENOUGHT_COIN");
                SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, noticeStr, null);
            }
        }
        else
        {
            //GET
            double openPrice = Singleton<LevelManager>.instance.getSkillOpenPrice(popoupSkillIndex);
            if (ruby >= openPrice)
            {
                DataManager.cur.ruby = DataManager.cur.ruby - openPrice;
                Singleton<DataManager>.instance.setSkillLv(popoupSkillIndex, lv + 1);
                // skillOpenMax keeps the highest skill index ever opened; buying a lower index
                // leaves it unchanged.
                if (DataManager.cur.skillOpenMax < popoupSkillIndex)
                {
                    DataManager.cur.skillOpenMax = popoupSkillIndex;
                }
                DataManager.saveData(true);
                refreshCoin();
                refreshPopupSkill();
            }
            else
            {
                string noticeStr = I18NManager.GetLocalI18N("NOT_ENOUGHT_RUBY");
                SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, noticeStr, null);
            }
        }
    }
    
    /// <summary>
    /// Grants 20 ruby and starts the AD_LIMIT_TIME cooldown. Nothing happens while
    /// GameManager.isHold is set or the cooldown is above 0. With passAd above 0 the reward is
    /// given at once and achievementAdCnt is counted; otherwise it is given from the ad's callback.
    /// </summary>
    public void onClickMenuFreeRuby()
    {
        if (GameManager.isHold) return;
        if (DataManager.cur.timeAdLimit > 0) return;
        System.Action action = delegate ()
        {
            DataManager.cur.timeAdLimit = Singleton<LevelManager>.instance.AD_LIMIT_TIME;
            DataManager.cur.ruby += 20d;
            DataManager.saveData(true);
            refreshCoin();
            refreshAdButton();
        };
        if (DataManager.cur.passAd > 0)
        {
            DataManager.cur.achievementAdCnt++;
            action();
        }
        else
        {
            Singleton<UnityAdManager>.instance.showAd(delegate ()
            {
                action();
            });
        }
    }
    /// <summary>
    /// Sets the free-ruby label only when the cooldown has reached 0; while it runs the label is
    /// left alone.
    /// </summary>
    public void refreshAdButton()
    {
        if (DataManager.cur.timeAdLimit <= 0)
        {
            textAd.text = I18NManager.Get("FREE_RUBY");
        }
    }

    /// <summary>
    /// The cloud-load label follows the same rule and is reset only when timeLoadLimit is 0 or
    /// below.
    /// </summary>
    public void refreshCloudLoad()
    {
        if (DataManager.cur.timeLoadLimit <= 0)
        {
            popupSetupTextCloudLoad.text = "Cloud\nLoad";
        }
    }

    /// <summary>
    /// Shows at most one notice, because the loop stops at the first achievement whose progress has
    /// reached the target for its current level.
    /// </summary>
    public void checkAchievementReceive()
    {
        for (int i = 0; i < GameDef.DEF_ACHIEVEMNET_MAX; i++)
        {
            int achievementLv = Singleton<DataManager>.instance.getAchievemnetLv(i);
            double achievementCurr = Singleton<DataManager>.instance.getAchievemnetData(i);
            double achievementMax = Singleton<LevelManager>.instance.getAchievemnetMax(i, achievementLv);
            if (achievementCurr >= achievementMax)
            {
                string noticeStr = I18NManager.Get("ACHIEVEMENT_RECEIVE");
                SceneSingleton<sceneManager>.instance.showPopupNotice(noticeStr, null, 0.7f);
                break;
            }
        }
    }

    public void showNickName()
    {
        showPopup(menuNickName, SceneSingleton<sceneMenu>.ShowType.ShowType_normal);
    }
    /// <summary>
    /// Logged-in players get the popup in change mode. Players who are not logged in but have a
    /// saved id are logged in again instead, with no popup. With neither, nothing happens.
    /// </summary>
    public void onClickMenuPopupChangeNickName()
    {
        if (PlayFab.PlayFabClientAPI.IsClientLoggedIn())
        {
            closePopup(menuRankType);
            m_bPopupNickNameReg = false;
            showNickName();
        }
        else if (DataManager.cur.id != null && DataManager.cur.id != string.Empty)
        {
            setLogin();
        }
    }

    /// <summary>
    /// Registration mode is offered only while the player is not logged in.
    /// </summary>
    public void onClickMenuPopupCreateNickName()
    {
        if (!PlayFab.PlayFabClientAPI.IsClientLoggedIn())
        {
            closePopup(menuRankType);
            m_bPopupNickNameReg = true;
            showNickName();
        }
    }

    /// <summary>
    /// Logs the saved player back in by the nickname it registered with; nothing happens without
    /// a saved id. Once logged in, the player's scores are posted and the version and ban list
    /// are read (the menu's refresh at scene start ran before the log-in).
    /// </summary>
    public void setLogin()
    {
        if (DataManager.cur.id == null || DataManager.cur.id == string.Empty)
        {
            return;
        }
        // The nickname, not the saved id, is the custom ID, so logging in with the registered name
        // reaches the same account. The id is then replaced by the returned PlayFabId.
        var request = new LoginWithCustomIDRequest { TitleId = GameDef.PLAYFAB_TITLE, CreateAccount = true, CustomId = DataManager.cur.nickName };
        PlayFabClientAPI.LoginWithCustomID(request, (result) =>
        {
            DataManager.cur.id = result.PlayFabId;
            DataManager.saveData(true);
            // Scores and the version are checked only after the log-in succeeds; a failed log-in
            // goes to OnApiCallError, which only logs.
            updateRankingData();
            setVersionCheck();
        }, OnApiCallError);
    }

    /// <summary>
    /// Change mode renames the logged-in account. Registration mode logs in with the typed name as
    /// custom ID and CreateAccount set, so a newly created account means the name was free.
    /// </summary>
    public void onClickMenuPopupNickName()
    {
        string nickName = popupNickNameInputField.text;
        if (!m_bPopupNickNameReg)
        {
            // The change is reported when the server answers: a refused name keeps the popup open.
            UpdateDisplayName((updated) =>
            {
                if (updated) closePopup(menuNickName);
                string sucessStr = I18NManager.Get(updated ? "NICKNAME_REG_OK" : "NICKNAME_REG_FAIL");
                SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, sucessStr, null);
            });
            return;
        }
        var request = new LoginWithCustomIDRequest { TitleId = GameDef.PLAYFAB_TITLE, CreateAccount = true, CustomId = nickName };
        PlayFabClientAPI.LoginWithCustomID(request, (result) =>
        {
            string playFabId = result.PlayFabId;
            if (result.NewlyCreated == true)
            {
                DataManager.cur.nickName = nickName;
                DataManager.cur.id = playFabId;
                // It is called without a callback, so the rename's outcome is only logged while
                // success is reported right away.
                UpdateDisplayName();
                closePopup(menuNickName);
                string sucessStr = I18NManager.Get("NICKNAME_REG_OK");
                SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, sucessStr, null);
            }
            else
            {
                // The name belongs to another player: log out of that player's account.
                PlayFabClientAPI.ForgetAllCredentials();
                // Clearing both fields makes setLogin return at once until a new name is
                // registered; the save below stores this.
                DataManager.cur.nickName = string.Empty;
                DataManager.cur.id = string.Empty;
                DebugManager.Log("(existing account)");
                string noticeStr = I18NManager.Get("NICKNAME_REG_EXIST");
                SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, noticeStr, null);
            }
            // This runs in both branches, so either the new account or the cleared fields are
            // stored.
            DataManager.saveData(true);
        }, (error) => {
            // A failed log-in changes no saved data and only shows a failure message.
            DebugManager.Log("Error logging in player with custom ID:");
            DebugManager.Log(error.ErrorMessage);
            string noticeStr = I18NManager.Get("NICKNAME_REG_FAIL");
            SceneSingleton<sceneManager>.instance.showPopupMsg(GameDef.PopupMsgType.PopupMsgType_Ok, noticeStr, null);
        });
    }

    /// <summary>
    /// Writes one log entry with the HTTP code, the error and its message, plus one line per
    /// ErrorDetails entry when there are any.
    /// </summary>
    private void OnApiCallError(PlayFabError err)
    {
        string httpResult = string.Format("HTTP:{0}", err.HttpCode);
        string errResult = string.Format("ERROR:{0} -- {1}", err.Error, err.ErrorMessage);

        string apiErrDetail = string.Empty;
        if (err.ErrorDetails != null)
        {
            // 에러 내용 상세정보가 존재한다면 출력.
            foreach (KeyValuePair<string, List<string>> pairs in err.ErrorDetails)
            {
                apiErrDetail += string.Format("{0} \n", pairs.ToString());
            }
        }

        DebugManager.Log(string.Format("{0}\n {1}\n {2}\n", httpResult, errResult, apiErrDetail));
    }

    /// <summary>
    /// Sets the title display name to the Base64 of the input field's UTF-8 bytes, not to the raw
    /// text, so a 6-byte name becomes 8 characters. onDone receives true on success and false on
    /// failure, and may be null.
    /// </summary>
    void UpdateDisplayName(Action<bool> onDone = null)
    {
        string convertName = Convert.ToBase64String(Encoding.UTF8.GetBytes(popupNickNameInputField.text));
        DebugManager.Log("convertName : " + convertName);
        var request = new UpdateUserTitleDisplayNameRequest();
        request.DisplayName = convertName;
        PlayFabClientAPI.UpdateUserTitleDisplayName(request, (result) =>
        {
            Debug.Log("The player's display name is now: " + result.DisplayName);
            if (onDone != null) onDone(true);
        }, (error) => {
            DebugManager.Log(error.GenerateErrorReport());
            if (onDone != null) onDone(false);
        });
    }

    /// <summary>
    /// Posts each stat to its leaderboard only when it is above 0. When DEF_GAME_VIP_YN is set
    /// every name takes a "Vip" suffix, so stageMax goes to "NewMaxStageVip" instead of
    /// "NewMaxStage".
    /// </summary>
    public void updateRankingData()
    {
        if (DataManager.cur.stageMax > 0)
        {
            if (GameDef.DEF_GAME_VIP_YN)
            {
                Singleton<GameManager>.instance.updateScore("NewMaxStageVip", DataManager.cur.stageMax);
            }
            else
            {
                Singleton<GameManager>.instance.updateScore("NewMaxStage", DataManager.cur.stageMax);
            }
        }
        if (DataManager.cur.arenaMax > 0)
        {
            if (GameDef.DEF_GAME_VIP_YN)
            {
                Singleton<GameManager>.instance.updateScore("NewMaxArenaVip", DataManager.cur.arenaMax);
            }
            else
            {
                Singleton<GameManager>.instance.updateScore("NewMaxArena", DataManager.cur.arenaMax);
            }
        }
        if (DataManager.cur.bossMax > 0)
        {
            if (GameDef.DEF_GAME_VIP_YN)
            {
                Singleton<GameManager>.instance.updateScore("NewMaxBossVip", DataManager.cur.bossMax);
            }
            else
            {
                Singleton<GameManager>.instance.updateScore("NewMaxBoss", DataManager.cur.bossMax);
            }
        }
        if (DataManager.cur.lv > 0)
        {
            if (GameDef.DEF_GAME_VIP_YN)
            {
                Singleton<GameManager>.instance.updateScore("NewMaxLevelVip", DataManager.cur.lv);
            }
            else
            {
                Singleton<GameManager>.instance.updateScore("NewMaxLevel", DataManager.cur.lv);
            }
        }
    }
}
