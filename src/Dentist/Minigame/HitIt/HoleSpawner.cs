/*
 * Builds a 3x3 grid of hole instances under table during Awake.
 */
using UnityEngine;

namespace Dentist.Minigame.HitIt
{
    public class HoleSpawner : MonoBehaviour
    {
        public GameObject holePrefab;
        public Transform table;

        void Awake()
        {
            SpawnHole();
        }

        public void SpawnHole()
        {
            int row = 0;
            int column = 0;
            for (int i = 0; i < 9; ++i)
            {
                GameObject tempObj = GameObject.Instantiate(holePrefab) as GameObject;
                tempObj.transform.SetParent(table, false);
                tempObj.transform.localScale = Vector3.one;
                // Column steps 3 along x from -3, and row steps -3.5 along y from 4; e.g. i=5
                // gives column 2, row 1 and position (3, 0.5).
                tempObj.transform.localPosition = new Vector3(-3f + column * 3, 4f + -3.5f * row, 0);
                column++;
                if ((i+1) % 3 == 0)
                { column = 0; row++; }
            }
        }
    }
}
