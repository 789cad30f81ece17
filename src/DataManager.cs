/*
 * Holds one mission's name, its remaining count and the two toggles that show it; instances sort
 * by ascending count, with null ordered first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DataManager : IComparable<DataManager>
{

	
	public string missionName;
	public int number;
	public Toggle smallCheck;
	public Toggle fullCheck;
    

	public DataManager(string New_Mission_Name, int New_Number, Toggle New_SmallCheck, Toggle New_FullCheck)
	{
		missionName = New_Mission_Name;
		number = New_Number;
		smallCheck = New_SmallCheck;
		fullCheck = New_FullCheck;
	}
	public int CompareTo(DataManager other)
	{
		if (other == null)
		{
			return 1;
		}
		return  this.number - other.number;
	}
}
