/*
 * Names a scene object with a number and sorts by that number; GameController destroys the objects
 * named in these records when a level is reopened.
 */
using UnityEngine;

public class DeletedList :System.IComparable<DeletedList>
{
    public string NameObject;
    public int number;
	public bool isScar;
    public DeletedList(string NewNameObject, int Newnumber)
    {
        NameObject = NewNameObject;
        number = Newnumber;
    }


	public int CompareTo(DeletedList other)
	{
		if (other == null)
		{
			return 1;
		}
		return this.number - other.number;
	}
}
