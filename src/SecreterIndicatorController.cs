/*
 * Moves an indicator to one of fifteen preset positions, chosen by the Naninovel variable
 * currentCajon, which is re-read every frame. On request it also draws three distinct random
 * numbers from 1 to 15 for the story script. SecreterCommand is the entry point; its only
 * recognised command, "getRandom", generates the numbers and writes them into the bk_foto,
 * bk_declaracion and bk_titulo variables.
 */
using System.Collections.Generic;
using Naninovel;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SecreterIndicatorController : MonoBehaviour
{
    public GameObject Indicator;
    public List<Vector3> vector3List = new List<Vector3>();
    public int currentCajon;

    public int bk_foto, bk_titulo, bk_declaracion;

    void Start()
    {
    }

    public void SecreterCommand(string command)
    {
        // Unknown command strings are ignored.
        switch (command)
        {
            case "getRandom": GetRandom(); break;
        }
    }

    void GetRandom()
    {
        Debug.Log("CALLED");

        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) { return; }

        GenerateUniqueRandomNumbers();

        customVariableManager.SetVariableValue("bk_foto", bk_foto.ToString());
        customVariableManager.SetVariableValue("bk_declaracion", bk_declaracion.ToString());
        customVariableManager.SetVariableValue("bk_titulo", bk_titulo.ToString());
    }

    /// <summary>
    /// A fresh set is built on each call, so the three numbers differ from each other but not from
    /// earlier calls.
    /// </summary>
    void GenerateUniqueRandomNumbers()
    {
        int min = 1;
        int max = 15;

        HashSet<int> usedNumbers = new HashSet<int>();

        // Generate unique random numbers and assign them to the variables.
        bk_foto = GetUniqueRandomNumber(min, max, usedNumbers);
        bk_declaracion = GetUniqueRandomNumber(min, max, usedNumbers);
        bk_titulo = GetUniqueRandomNumber(min, max, usedNumbers);
    }

    int GetUniqueRandomNumber(int min, int max, HashSet<int> usedNumbers)
    {
        int randomNumber;
        do
        {
            // Range with int arguments excludes the upper bound, hence max + 1 so that 15 can be
            // drawn. It redraws until an unused value turns up; with 15 values and three draws
            // this always ends.
            randomNumber = UnityEngine.Random.Range(min, max + 1);
        }
        while (usedNumbers.Contains(randomNumber));

        usedNumbers.Add(randomNumber);
        return randomNumber;
    }

    void Update()
    {
        SetCurrentIndicator();
        PlaceCurrentIndicator();
    }

    void SetCurrentIndicator()
    {
        ICustomVariableManager customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) { return; }

        // A missing or non-numeric value makes TryParse set currentCajon to 0, which no case
        // matches, so the indicator stays put.
        int.TryParse(customVariableManager.GetVariableValue("currentCajon"), out currentCajon);
    }

    void PlaceCurrentIndicator()
    {
        // Value n uses vector3List[n - 1], so 4 uses the fourth entry. The list needs fifteen
        // entries, and values outside 1..15 leave the position unchanged.
        switch(currentCajon)
        {
            case 1 : transform.position = vector3List[0]; break;
            case 2 : transform.position = vector3List[1]; break;
            case 3 : transform.position = vector3List[2]; break;
            case 4 : transform.position = vector3List[3]; break;
            case 5 : transform.position = vector3List[4]; break;
            case 6 : transform.position = vector3List[5]; break;
            case 7 : transform.position = vector3List[6]; break;
            case 8 : transform.position = vector3List[7]; break;
            case 9 : transform.position = vector3List[8]; break;
            case 10 : transform.position = vector3List[9]; break;
            case 11 : transform.position = vector3List[10]; break;
            case 12 : transform.position = vector3List[11]; break;
            case 13 : transform.position = vector3List[12]; break;
            case 14 : transform.position = vector3List[13]; break;
            case 15 : transform.position = vector3List[14]; break;
        }
    }
}
