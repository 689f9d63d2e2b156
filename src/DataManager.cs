/*
 * Maps zero-based slot indices onto the numbered fields of the GameData record reached through
 * cur, so callers can read or write skill, item, magic book, dragon item, hero item and devil item
 * levels, hero time limits, and soul and devil types and grades with an index instead of naming
 * each field. Each getter walks an if/else chain from index 0 upward and returns the field
 * numbered one higher than the index. Any index outside its range, negatives included, falls
 * through and yields 0. Each setter uses the same chain and does nothing for an index outside its
 * range. The soul and devil accessors are static and reach cur without a DataManager instance; the
 * rest are instance methods.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

// 放数据控制相关的功能，如存档、档位数据等
public partial class DataManager : Singleton<DataManager> {
	/// <summary>
	/// Static, so one value is shared across the whole process and starts false; none of the
	/// accessors here read or change it.
	/// </summary>
	public static bool isLoadedData = false;

	/// <summary>
	/// Public GameData reference; the accessors below all reach the save data through cur, never
	/// through this field by name.
	/// </summary>
	public GameData m_cur;

	/// <summary>
	/// Valid skill indices are 0 to 9, e.g. getSkillLv(3) returns cur.lvSkill4, while
	/// getSkillLv(10) or getSkillLv(-1) returns the 0 the local starts with.
	/// </summary>
	public int getSkillLv(int skill) {
		// Starting at 0 makes an unmatched index return 0, so a caller cannot tell an out-of-range
		// index from a stored level of 0.
		int lv = 0;

		if (skill == 0) {
			lv = cur.lvSkill1;
		} else if (skill == 1) {
			lv = cur.lvSkill2;
		} else if (skill == 2) {
			lv = cur.lvSkill3;
		} else if (skill == 3) {
			lv = cur.lvSkill4;
		} else if (skill == 4) {
			lv = cur.lvSkill5;
		} else if (skill == 5) {
			lv = cur.lvSkill6;
		} else if (skill == 6) {
			lv = cur.lvSkill7;
		} else if (skill == 7) {
			lv = cur.lvSkill8;
		} else if (skill == 8) {
			lv = cur.lvSkill9;
		} else if (skill == 9) {
			lv = cur.lvSkill10;
		}

		return lv;
	}

	/// <summary>
	/// Writes lv into the field numbered skill + 1, e.g. setSkillLv(0, 5) sets cur.lvSkill1 to 5;
	/// indices outside 0 to 9 are ignored without error, and lv is stored as given with no range
	/// check.
	/// </summary>
	public void setSkillLv(int skill, int lv) {
		if (skill == 0) {
			cur.lvSkill1 = lv;
		} else if (skill == 1) {
			cur.lvSkill2 = lv;
		} else if (skill == 2) {
			cur.lvSkill3 = lv;
		} else if (skill == 3) {
			cur.lvSkill4 = lv;
		} else if (skill == 4) {
			cur.lvSkill5 = lv;
		} else if (skill == 5) {
			cur.lvSkill6 = lv;
		} else if (skill == 6) {
			cur.lvSkill7 = lv;
		} else if (skill == 7) {
			cur.lvSkill8 = lv;
		} else if (skill == 8) {
			cur.lvSkill9 = lv;
		} else if (skill == 9) {
			cur.lvSkill10 = lv;
		}
	}
	
	/// <summary>
	/// Same 0 to 9 mapping as getSkillLv, but each branch returns directly; item 9 gives
	/// cur.lvItem10 and anything else reaches the final return.
	/// </summary>
	public int getItemLv(int item) {
		if (item == 0) {
			return cur.lvItem1;
		} else if (item == 1) {
			return cur.lvItem2;
		} else if (item == 2) {
			return cur.lvItem3;
		} else if (item == 3) {
			return cur.lvItem4;
		} else if (item == 4) {
			return cur.lvItem5;
		} else if (item == 5) {
			return cur.lvItem6;
		} else if (item == 6) {
			return cur.lvItem7;
		} else if (item == 7) {
			return cur.lvItem8;
		} else if (item == 8) {
			return cur.lvItem9;
		} else if (item == 9) {
			return cur.lvItem10;
		}

		// Fallback for every unmatched index, including negatives, so a stored 0 and a bad index
		// look alike.
		return 0;
	}

	/// <summary>
	/// Only five slots here: indices 0 to 4 map to lvMagicBook1 through lvMagicBook5, so
	/// getMagicBookLv(5) already returns 0 even though the item getters accept up to 9.
	/// </summary>
	public int getMagicBookLv(int item) {
		if (item == 0) {
			return cur.lvMagicBook1;
		} else if (item == 1) {
			return cur.lvMagicBook2;
		} else if (item == 2) {
			return cur.lvMagicBook3;
		} else if (item == 3) {
			return cur.lvMagicBook4;
		} else if (item == 4) {
			return cur.lvMagicBook5;
		} 

		return 0;
	}

	/// <summary>
	/// Returns a float: indices 0 to 7 map to timeHero1 through timeHero8.
	/// </summary>
	public float getHeroLimitTime(int i) {
		if (i == 0) {
			return cur.timeHero1;
		} else if (i == 1) {
			return cur.timeHero2;
		} else if (i == 2) {
			return cur.timeHero3;
		} else if (i == 3) {
			return cur.timeHero4;
		} else if (i == 4) {
			return cur.timeHero5;
		} else if (i == 5) {
			return cur.timeHero6;
		} else if (i == 6) {
			return cur.timeHero7;
		} else if (i == 7) {
			return cur.timeHero8;
		} 

		// The int 0 converts to 0f for any index other than 0 to 7.
		return 0;
	}

	/// <summary>
	/// Mirror of getHeroLimitTime over the same eight slots; time is stored unchanged and any other
	/// index leaves cur untouched.
	/// </summary>
	public void setHeroLimitTime(int i, float time) {
		if (i == 0) {
			cur.timeHero1 = time;
		} else if (i == 1) {
			cur.timeHero2 = time;
		} else if (i == 2) {
			cur.timeHero3 = time;
		} else if (i == 3) {
			cur.timeHero4 = time;
		} else if (i == 4) {
			cur.timeHero5 = time;
		} else if (i == 5) {
			cur.timeHero6 = time;
		} else if (i == 6) {
			cur.timeHero7 = time;
		} else if (i == 7) {
			cur.timeHero8 = time;
		} 
	}

	/// <summary>
	/// Counterpart of getItemLv with the same 0 to 9 range; an index of 10 or more writes nothing.
	/// </summary>
	public void setItemLv(int item, int lv) {
		 if (item == 0) {
			cur.lvItem1 = lv;
		} else if (item == 1) {
			cur.lvItem2 = lv;
		} else if (item == 2) {
			cur.lvItem3 = lv;
		} else if (item == 3) {
			cur.lvItem4 = lv;
		} else if (item == 4) {
			cur.lvItem5 = lv;
		} else if (item == 5) {
			cur.lvItem6 = lv;
		} else if (item == 6) {
			cur.lvItem7 = lv;
		} else if (item == 7) {
			cur.lvItem8 = lv;
		} else if (item == 8) {
			cur.lvItem9 = lv;
		} else if (item == 9) {
			cur.lvItem10 = lv;
		}
	}

	/// <summary>
	/// Accepts only 0 to 4, matching getMagicBookLv; a loop reusing the 0 to 9 bound of setItemLv
	/// would silently skip indices 5 to 9.
	/// </summary>
	public void setMagicBookLv(int item, int lv) {
		 if (item == 0) {
			cur.lvMagicBook1 = lv;
		} else if (item == 1) {
			cur.lvMagicBook2 = lv;
		} else if (item == 2) {
			cur.lvMagicBook3 = lv;
		} else if (item == 3) {
			cur.lvMagicBook4 = lv;
		} else if (item == 4) {
			cur.lvMagicBook5 = lv;
		}
	}

	/// <summary>
	/// Ten dragon item slots: index 0 to 9 maps to lvDragonItem1 through lvDragonItem10, e.g.
	/// getDragonItemLv(7) returns cur.lvDragonItem8.
	/// </summary>
	public int getDragonItemLv(int item) {
		if (item == 0) {
			return cur.lvDragonItem1;
		} else if (item == 1) {
			return cur.lvDragonItem2;
		} else if (item == 2) {
			return cur.lvDragonItem3;
		} else if (item == 3) {
			return cur.lvDragonItem4;
		} else if (item == 4) {
			return cur.lvDragonItem5;
		} else if (item == 5) {
			return cur.lvDragonItem6;
		} else if (item == 6) {
			return cur.lvDragonItem7;
		} else if (item == 7) {
			return cur.lvDragonItem8;
		} else if (item == 8) {
			return cur.lvDragonItem9;
		} else if (item == 9) {
			return cur.lvDragonItem10;
		} 

		// Reached for any index below 0 or above 9.
		return 0;
	}

	/// <summary>
	/// Writes the slot that getDragonItemLv reads for the same index; indices outside 0 to 9 change
	/// nothing.
	/// </summary>
	public void setDragonItemLv(int item, int lv) {
		 if (item == 0) {
			cur.lvDragonItem1 = lv;
		} else if (item == 1) {
			cur.lvDragonItem2 = lv;
		} else if (item == 2) {
			cur.lvDragonItem3 = lv;
		} else if (item == 3) {
			cur.lvDragonItem4 = lv;
		} else if (item == 4) {
			cur.lvDragonItem5 = lv;
		} else if (item == 5) {
			cur.lvDragonItem6 = lv;
		} else if (item == 6) {
			cur.lvDragonItem7 = lv;
		} else if (item == 7) {
			cur.lvDragonItem8 = lv;
		} else if (item == 8) {
			cur.lvDragonItem9 = lv;
		} else if (item == 9) {
			cur.lvDragonItem10 = lv;
		} 
	}

	/// <summary>
	/// Ten hero item slots with the same index rule, e.g. getHeroItemLv(4) returns cur.lvHeroItem5.
	/// </summary>
	public int getHeroItemLv(int item) {
		if (item == 0) {
			return cur.lvHeroItem1;
		} else if (item == 1) {
			return cur.lvHeroItem2;
		} else if (item == 2) {
			return cur.lvHeroItem3;
		} else if (item == 3) {
			return cur.lvHeroItem4;
		} else if (item == 4) {
			return cur.lvHeroItem5;
		} else if (item == 5) {
			return cur.lvHeroItem6;
		} else if (item == 6) {
			return cur.lvHeroItem7;
		} else if (item == 7) {
			return cur.lvHeroItem8;
		} else if (item == 8) {
			return cur.lvHeroItem9;
		} else if (item == 9) {
			return cur.lvHeroItem10;
		} 

		return 0;
	}

	/// <summary>
	/// Only five devil item slots, 0 to 4, so getDevilItemLv(5) returns 0 while getHeroItemLv(5)
	/// still reads a field.
	/// </summary>
	public int getDevilItemLv(int item) {
		if (item == 0) {
			return cur.lvDevilItem1;
		} else if (item == 1) {
			return cur.lvDevilItem2;
		} else if (item == 2) {
			return cur.lvDevilItem3;
		} else if (item == 3) {
			return cur.lvDevilItem4;
		} else if (item == 4) {
			return cur.lvDevilItem5;
		} 

		return 0;
	}

	/// <summary>
	/// Pairs with getHeroItemLv over 0 to 9; other indices write nothing.
	/// </summary>
	public void setHeroItemLv(int item, int lv) {
		 if (item == 0) {
			cur.lvHeroItem1 = lv;
		} else if (item == 1) {
			cur.lvHeroItem2 = lv;
		} else if (item == 2) {
			cur.lvHeroItem3 = lv;
		} else if (item == 3) {
			cur.lvHeroItem4 = lv;
		} else if (item == 4) {
			cur.lvHeroItem5 = lv;
		} else if (item == 5) {
			cur.lvHeroItem6 = lv;
		} else if (item == 6) {
			cur.lvHeroItem7 = lv;
		} else if (item == 7) {
			cur.lvHeroItem8 = lv;
		} else if (item == 8) {
			cur.lvHeroItem9 = lv;
		} else if (item == 9) {
			cur.lvHeroItem10 = lv;
		}
	}

	/// <summary>
	/// Pairs with getDevilItemLv over 0 to 4; larger or negative indices are dropped without error.
	/// </summary>
	public void setDevilItemLv(int item, int lv) {
		 if (item == 0) {
			cur.lvDevilItem1 = lv;
		} else if (item == 1) {
			cur.lvDevilItem2 = lv;
		} else if (item == 2) {
			cur.lvDevilItem3 = lv;
		} else if (item == 3) {
			cur.lvDevilItem4 = lv;
		} else if (item == 4) {
			cur.lvDevilItem5 = lv;
		}
	}

	/// <summary>
	/// Static, so it can be called as DataManager.setSoulType without an instance, which requires
	/// cur to be reachable statically; three slots, 0 to 2.
	/// </summary>
	public static void setSoulType(int i, int type) {
		if (i == 0) {
			cur.soul1Type = type;
		} else if (i == 1) {
			cur.soul2Type = type;
		} else if (i == 2) {
			cur.soul3Type = type;
		} 
	}

	/// <summary>
	/// The second argument, named type, is what gets stored into the grade field, e.g.
	/// setSoulGrade(2, 4) sets cur.soul3Grade to 4; indices above 2 or below 0 are ignored.
	/// </summary>
	public static void setSoulGrade(int i, int type) {
		if (i == 0) {
			cur.soul1Grade = type;
		} else if (i == 1) {
			cur.soul2Grade = type;
		} else if (i == 2) {
			cur.soul3Grade = type;
		} 
	}

	/// <summary>
	/// Reads the value written by setSoulType for slots 0 to 2.
	/// </summary>
	public static int getSoulType(int i) {
		 if (i == 0) {
			 return cur.soul1Type;
		} else if (i == 1) {
			return cur.soul2Type;
		} else if (i == 2) {
			 return cur.soul3Type;
		} 

		 // A stored type of 0 and an out-of-range index give the same result here.
		 return 0;
	}

	/// <summary>
	/// Three devil slots, 0 to 2, mapping to devil1Type through devil3Type; these fields are
	/// separate from the 75 devilSave slots read by getDevilSaveType.
	/// </summary>
	public static int getDevilType(int i) {
		 if (i == 0) {
			 return cur.devil1Type;
		} else if (i == 1) {
			return cur.devil2Type;
		} else if (i == 2) {
			 return cur.devil3Type;
		} 

		 return 0;
	}

	/// <summary>
	/// Covers 75 slots: index i returns the devilSave field numbered i + 1, so i = 0 gives
	/// devilSave1Type and i = 74 gives devilSave75Type. The chain tests one index at a time, so
	/// slot 74 is found after 75 comparisons, and reading all 75 slots in a loop costs 75 × 76 / 2
	/// = 2850 comparisons.
	/// </summary>
	public static int getDevilSaveType(int i) {
		 if (i == 0) {
			 return cur.devilSave1Type;
		} else if (i == 1) {
			 return cur.devilSave2Type;
		} else if (i == 2) {
			 return cur.devilSave3Type;
		} else if (i == 3) {
			 return cur.devilSave4Type;
		} else if (i == 4) {
			 return cur.devilSave5Type;
		} else if (i == 5) {
			 return cur.devilSave6Type;
		} else if (i == 6) {
			 return cur.devilSave7Type;
		} else if (i == 7) {
			 return cur.devilSave8Type;
		} else if (i == 8) {
			 return cur.devilSave9Type;
		} else if (i == 9) {
			 return cur.devilSave10Type;
		} else if (i == 10) {
			 return cur.devilSave11Type;
		} else if (i == 11) {
			 return cur.devilSave12Type;
		} else if (i == 12) {
			 return cur.devilSave13Type;
		} else if (i == 13) {
			 return cur.devilSave14Type;
		} else if (i == 14) {
			 return cur.devilSave15Type;
		} else if (i == 15) {
			 return cur.devilSave16Type;
		} else if (i == 16) {
			 return cur.devilSave17Type;
		} else if (i == 17) {
			 return cur.devilSave18Type;
		} else if (i == 18) {
			 return cur.devilSave19Type;
		} else if (i == 19) {
			 return cur.devilSave20Type;
		} else if (i == 20) {
			 return cur.devilSave21Type;
		} else if (i == 21) {
			 return cur.devilSave22Type;
		} else if (i == 22) {
			 return cur.devilSave23Type;
		} else if (i == 23) {
			 return cur.devilSave24Type;
		} else if (i == 24) {
			 return cur.devilSave25Type;
		} else if (i == 25) {
			 return cur.devilSave26Type;
		} else if (i == 26) {
			 return cur.devilSave27Type;
		} else if (i == 27) {
			 return cur.devilSave28Type;
		} else if (i == 28) {
			 return cur.devilSave29Type;
		} else if (i == 29) {
			 return cur.devilSave30Type;
		} else if (i == 30) {
			 return cur.devilSave31Type;
		} else if (i == 31) {
			 return cur.devilSave32Type;
		} else if (i == 32) {
			 return cur.devilSave33Type;
		} else if (i == 33) {
			 return cur.devilSave34Type;
		} else if (i == 34) {
			 return cur.devilSave35Type;
		} else if (i == 35) {
			 return cur.devilSave36Type;
		} else if (i == 36) {
			 return cur.devilSave37Type;
		} else if (i == 37) {
			 return cur.devilSave38Type;
		} else if (i == 38) {
			 return cur.devilSave39Type;
		} else if (i == 39) {
			 return cur.devilSave40Type;
		} else if (i == 40) {
			 return cur.devilSave41Type;
		} else if (i == 41) {
			 return cur.devilSave42Type;
		} else if (i == 42) {
			 return cur.devilSave43Type;
		} else if (i == 43) {
			 return cur.devilSave44Type;
		} else if (i == 44) {
			 return cur.devilSave45Type;
		} else if (i == 45) {
			 return cur.devilSave46Type;
		} else if (i == 46) {
			 return cur.devilSave47Type;
		} else if (i == 47) {
			 return cur.devilSave48Type;
		} else if (i == 48) {
			 return cur.devilSave49Type;
		} else if (i == 49) {
			 return cur.devilSave50Type;
		} else if (i == 50) {
			 return cur.devilSave51Type;
		} else if (i == 51) {
			 return cur.devilSave52Type;
		} else if (i == 52) {
			 return cur.devilSave53Type;
		} else if (i == 53) {
			 return cur.devilSave54Type;
		} else if (i == 54) {
			 return cur.devilSave55Type;
		} else if (i == 55) {
			 return cur.devilSave56Type;
		} else if (i == 56) {
			 return cur.devilSave57Type;
		} else if (i == 57) {
			 return cur.devilSave58Type;
		} else if (i == 58) {
			 return cur.devilSave59Type;
		} else if (i == 59) {
			 return cur.devilSave60Type;
		} else if (i == 60) {
			 return cur.devilSave61Type;
		} else if (i == 61) {
			 return cur.devilSave62Type;
		} else if (i == 62) {
			 return cur.devilSave63Type;
		} else if (i == 63) {
			 return cur.devilSave64Type;
		} else if (i == 64) {
			 return cur.devilSave65Type;
		} else if (i == 65) {
			 return cur.devilSave66Type;
		} else if (i == 66) {
			 return cur.devilSave67Type;
		} else if (i == 67) {
			 return cur.devilSave68Type;
		} else if (i == 68) {
			 return cur.devilSave69Type;
		} else if (i == 69) {
			 return cur.devilSave70Type;
		} else if (i == 70) {
			 return cur.devilSave71Type;
		} else if (i == 71) {
			 return cur.devilSave72Type;
		} else if (i == 72) {
			 return cur.devilSave73Type;
		} else if (i == 73) {
			 return cur.devilSave74Type;
		} else if (i == 74) {
			 return cur.devilSave75Type;
		} 

		 // Reached for i below 0 or above 74.
		 return 0;
	}

	/// <summary>
	/// Grade counterpart of getDevilType over the same three slots, 0 to 2, returning 0 for any
	/// other index.
	/// </summary>
	public static int getDevilGrade(int i) {
		 if (i == 0) {
			 return cur.devil1Grade;
		} else if (i == 1) {
			return cur.devil2Grade;
		} else if (i == 2) {
			 return cur.devil3Grade;
		} 

		 return 0;
	}

	/// <summary>
	/// Same 0 to 74 mapping as getDevilSaveType, so a type and a grade read with the same index
	/// describe the same numbered save slot, e.g. index 9 pairs devilSave10Type with
	/// devilSave10Grade.
	/// </summary>
	public static int getDevilSaveGrade(int i) {
		 if (i == 0) {
			 return cur.devilSave1Grade;
		} else if (i == 1) {
			 return cur.devilSave2Grade;
		} else if (i == 2) {
			 return cur.devilSave3Grade;
		} else if (i == 3) {
			 return cur.devilSave4Grade;
		} else if (i == 4) {
			 return cur.devilSave5Grade;
		} else if (i == 5) {
			 return cur.devilSave6Grade;
		} else if (i == 6) {
			 return cur.devilSave7Grade;
		} else if (i == 7) {
			 return cur.devilSave8Grade;
		} else if (i == 8) {
			 return cur.devilSave9Grade;
		} else if (i == 9) {
			 return cur.devilSave10Grade;
		} else if (i == 10) {
			 return cur.devilSave11Grade;
		} else if (i == 11) {
			 return cur.devilSave12Grade;
		} else if (i == 12) {
			 return cur.devilSave13Grade;
		} else if (i == 13) {
			 return cur.devilSave14Grade;
		} else if (i == 14) {
			 return cur.devilSave15Grade;
		} else if (i == 15) {
			 return cur.devilSave16Grade;
		} else if (i == 16) {
			 return cur.devilSave17Grade;
		} else if (i == 17) {
			 return cur.devilSave18Grade;
		} else if (i == 18) {
			 return cur.devilSave19Grade;
		} else if (i == 19) {
			 return cur.devilSave20Grade;
		} else if (i == 20) {
			 return cur.devilSave21Grade;
		} else if (i == 21) {
			 return cur.devilSave22Grade;
		} else if (i == 22) {
			 return cur.devilSave23Grade;
		} else if (i == 23) {
			 return cur.devilSave24Grade;
		} else if (i == 24) {
			 return cur.devilSave25Grade;
		} else if (i == 25) {
			 return cur.devilSave26Grade;
		} else if (i == 26) {
			 return cur.devilSave27Grade;
		} else if (i == 27) {
			 return cur.devilSave28Grade;
		} else if (i == 28) {
			 return cur.devilSave29Grade;
		} else if (i == 29) {
			 return cur.devilSave30Grade;
		} else if (i == 30) {
			 return cur.devilSave31Grade;
		} else if (i == 31) {
			 return cur.devilSave32Grade;
		} else if (i == 32) {
			 return cur.devilSave33Grade;
		} else if (i == 33) {
			 return cur.devilSave34Grade;
		} else if (i == 34) {
			 return cur.devilSave35Grade;
		} else if (i == 35) {
			 return cur.devilSave36Grade;
		} else if (i == 36) {
			 return cur.devilSave37Grade;
		} else if (i == 37) {
			 return cur.devilSave38Grade;
		} else if (i == 38) {
			 return cur.devilSave39Grade;
		} else if (i == 39) {
			 return cur.devilSave40Grade;
		} else if (i == 40) {
			 return cur.devilSave41Grade;
		} else if (i == 41) {
			 return cur.devilSave42Grade;
		} else if (i == 42) {
			 return cur.devilSave43Grade;
		} else if (i == 43) {
			 return cur.devilSave44Grade;
		} else if (i == 44) {
			 return cur.devilSave45Grade;
		} else if (i == 45) {
			 return cur.devilSave46Grade;
		} else if (i == 46) {
			 return cur.devilSave47Grade;
		} else if (i == 47) {
			 return cur.devilSave48Grade;
		} else if (i == 48) {
			 return cur.devilSave49Grade;
		} else if (i == 49) {
			 return cur.devilSave50Grade;
		} else if (i == 50) {
			 return cur.devilSave51Grade;
		} else if (i == 51) {
			 return cur.devilSave52Grade;
		} else if (i == 52) {
			 return cur.devilSave53Grade;
		} else if (i == 53) {
			 return cur.devilSave54Grade;
		} else if (i == 54) {
			 return cur.devilSave55Grade;
		} else if (i == 55) {
			 return cur.devilSave56Grade;
		} else if (i == 56) {
			 return cur.devilSave57Grade;
		} else if (i == 57) {
			 return cur.devilSave58Grade;
		} else if (i == 58) {
			 return cur.devilSave59Grade;
		} else if (i == 59) {
			 return cur.devilSave60Grade;
		} else if (i == 60) {
			 return cur.devilSave61Grade;
		} else if (i == 61) {
			 return cur.devilSave62Grade;
		} else if (i == 62) {
			 return cur.devilSave63Grade;
		} else if (i == 63) {
			 return cur.devilSave64Grade;
		} else if (i == 64) {
			 return cur.devilSave65Grade;
		} else if (i == 65) {
			 return cur.devilSave66Grade;
		} else if (i == 66) {
			 return cur.devilSave67Grade;
		} else if (i == 67) {
			 return cur.devilSave68Grade;
		} else if (i == 68) {
			 return cur.devilSave69Grade;
		} else if (i == 69) {
			 return cur.devilSave70Grade;
		} else if (i == 70) {
			 return cur.devilSave71Grade;
		} else if (i == 71) {
			 return cur.devilSave72Grade;
		} else if (i == 72) {
			 return cur.devilSave73Grade;
		} else if (i == 73) {
			 return cur.devilSave74Grade;
		} else if (i == 74) {
			 return cur.devilSave75Grade;
		} 

		 // Any index outside 0 to 74 ends here with grade 0.
		 return 0;
	}
}
