/*
 * Formats large amounts as a short number plus a unit name, using the Korean or the English unit
 * list depending on the current language. Awake sorts both lists by order so that getMoney can
 * divide through the units from first to last.
 */
using System.Collections.Generic;
using UnityEngine;
public class MoneyManager : Singleton<MoneyManager>
{
    public enum GameType
    {
        MoneyType_One,  //### ,###,###.#
        MoneyType_Zero, //### ,###,###
        MoneyType_Two,  //### ,###,###.##
        MoneyType_Three,    //### ,###,###.###
    }
	[SerializeField]
	private List<CurrencyUnit> unitKr;

	[SerializeField]
	private List<CurrencyUnit> unitEn;

	void Awake()
	{
		unitKr.Sort((CurrencyUnit c1, CurrencyUnit c2) =>
		{
			if (c1.order < c2.order)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		});

		unitEn.Sort((CurrencyUnit c1, CurrencyUnit c2) =>
		{
			if (c1.order < c2.order)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		});
	}

	/// <summary>
	/// The type only picks the decimal pattern. The unit is chosen separately, from the size of the
	/// value.
	/// </summary>
	public string getMoney(double money, GameType type = GameType.MoneyType_One)
    {
		//큰 단위의 화폐 포멧팅
			string numberFormat = "0.#";
			if (type == GameType.MoneyType_Zero)
			{
				numberFormat = "##0";

			}
			else if (type == GameType.MoneyType_Two)
			{
				numberFormat = "0.0#";

			}
			else if (type == GameType.MoneyType_Three)
			{
				numberFormat = "0.00#";

			}
		//큰 단위
        string moneyText = string.Empty;
		//나머지
        double remainValue = money;
        //큰 단위
		CurrencyUnit unitOrigin = null;
		List<CurrencyUnit> moneyUnits = null;
		if (I18NManager.currentLanguage == I18NManager.LanguageType.Korean)
		{
			moneyUnits = unitKr;
		}
		else
		{
			moneyUnits = unitEn;
		}

		//나머지 값을 화폐 단위로 낮추면서, 큰 단위 검색
		foreach (var item in moneyUnits)
		{
			//현재 단위 -> 하위 단위 낮추기
			//ex) 1000000 -> 10000 > 1000 -> 1
			double checkUnit = remainValue / item.unit;
			if (checkUnit >= 1)
			{
				unitOrigin = item;
			}
			else
			{
				break;
			}
			remainValue /= item.unit;
		}
		if (unitOrigin != null)
		{
			moneyText = remainValue.ToString(numberFormat) + unitOrigin.unitName;
		}
		else
		{
			moneyText = remainValue.ToString(numberFormat);
		}

		return moneyText;
	}
}
