/*
 * Holds one gun's tunable stats as inspector arrays and persists its upgrade progress in
 * PlayerPrefs under keys prefixed with GunName. Each stat has two saved values: an upgrade index,
 * meaning the step reached, and a current value. The Read*Array methods look up the progress-bar
 * value and cost at a given step for the gun WeaponsController currently selects, which is not
 * necessarily this instance. They pack the result into one shared PlayerPrefs string, which
 * GetGunArrayReadValues returns.
 */
using UnityEngine;

public class GunsModel : MonoBehaviour {

	//---Gun Values for 1st Time Play---//
	public int gunZoomMin;
	public int gunRangeMin;
	public int gunStabilityMin;
	public int gunClipSizeMin;

    /// <summary>
    /// Progress-bar and cost arrays are read in parallel: entry i of ZoomProgBarUI and entry i of
    /// ZoomCost describe the same upgrade step, so both need at least as many entries as steps are
    /// read.
    /// </summary>
    public int[] ZoomProgBarUI;
    public int[] RangeProgBarUI;
    public int[] StabilityProgBarUI;
    public int[] ClipSizeProgBarUI;
    public int CoinRateOfGunBuy;
    public int DiamondRateOfGunBuy;
	
	//---Cost of every upgrade Value---//
	public int[] ZoomCost;
	public int[] RangeCost;
	public int[] StabilityCost;
	public int[] ClipSizeCost;

    public string GunName = string.Empty;
    /// <summary>
    /// Values other than 0 to 3 do nothing. The step read is the one saved under this instance's
    /// GunName, while the arrays come from the currently selected gun.
    /// </summary>
    public void SplitGunStatsValue(int readReqValue)
    {
        // 0 = Zoom, 1= Range, 2= Stability , 3= Clip Size

        if (readReqValue == 0)
        {
            Debug.Log("GetZoomIndex(1) " + GetZoomIndex());
            ReadZoomArray(GetZoomIndex());
        }
        else if (readReqValue == 1)
        {
            Debug.Log("GetRangeIndex(1) " + GetRangeIndex());
            ReadRangeArray(GetRangeIndex());
        }
        else if (readReqValue == 2)
            ReadStabilityArray(GetStabilityIndex());
        else if (readReqValue == 3)
            ReadClipSizeArray(GetClipSizeIndex());
    }

    public void ReadZoomArray(int readArrayIndexVal)
    {
        // A saved index at or beyond the array length throws IndexOutOfRangeException.
        int vProgBarVal = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().ZoomProgBarUI[readArrayIndexVal];
        int vCostVal = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().ZoomCost[readArrayIndexVal];
        SaveGunArrayReadValues(vProgBarVal, vCostVal);
    }

    public void ReadRangeArray(int readArrayIndexVal)
    {
        int rProgBarVal = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().RangeProgBarUI[readArrayIndexVal];
        int rCostVal = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().RangeCost[readArrayIndexVal];
        SaveGunArrayReadValues(rProgBarVal, rCostVal);
    }
    public void ReadStabilityArray(int readArrayIndexVal)
    {
        int sProgBarVal = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().StabilityProgBarUI[readArrayIndexVal];
        int sCostVal = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().StabilityCost[readArrayIndexVal];
        SaveGunArrayReadValues(sProgBarVal, sCostVal);
    }

    public void ReadClipSizeArray(int readArrayIndexVal)
    {
        int cProgBarVal = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().ClipSizeProgBarUI[readArrayIndexVal];
        int cCostVal = Singleton<WeaponsController>.Instance.GunModelArray[Singleton<WeaponsController>.Instance.GetGunIndex()].GetComponent<GunsModel>().ClipSizeCost[readArrayIndexVal];
        SaveGunArrayReadValues(cProgBarVal, cCostVal);
    }
    public void SaveGunArrayReadValues(int ui, int cost)
    {
        // Saved as "value-cost" under one key shared by all guns and stats. For example, bar value
        // 4 and cost 250 give "4-250", and each read overwrites the previous one.
        PlayerPrefs.SetString("UIAndCostValues", ui + "-" + cost);
    }
    public string GetGunArrayReadValues()
    {
        return PlayerPrefs.GetString("UIAndCostValues");
    }

    //-----------Zoom--------------------//

    public void SetZoomIndex(int zoom)
    {
        // Keys combine GunName with the stat, so a GunName of "Gun1" writes "Gun1ZoomIndex" and
        // each gun keeps its own progress.
        PlayerPrefs.SetInt(GunName + "ZoomIndex", zoom);
    }
    public int GetZoomIndex()
    {
        // Defaults to 0 when nothing is saved, which is the first entry of the arrays.
        return PlayerPrefs.GetInt(GunName + "ZoomIndex", 0);
    }


    //-----------Range--------------------//
    public void SetRangeIndex(int range)
    {
        PlayerPrefs.SetInt(GunName + "RangeIndex", range);
    }
    public int GetRangeIndex()
    {
        return PlayerPrefs.GetInt(GunName + "RangeIndex", 0);
    }
    //-----------Stability--------------------//

    public void SetStabilityIndex(int stability)
    {
        PlayerPrefs.SetInt(GunName + "StabilityIndex", stability);
    }
    public int GetStabilityIndex()
    {
        return PlayerPrefs.GetInt(GunName + "StabilityIndex", 0);
    }

    //-----------Clip Size--------------------//

    public void SetClipSizeIndex(int clipsize)
    {
        PlayerPrefs.SetInt(GunName + "ClipSizeIndex", clipsize);
    }
    public int GetClipSizeIndex()
    {
        return PlayerPrefs.GetInt(GunName + "ClipSizeIndex", 0);
    }
    public void SetGunZoom(int val)
    {
        PlayerPrefs.SetInt(GunName + "Zoom", val);
    }
    public int GetGunZoom()
    {
        // The current value also defaults to 0, so a gun with nothing saved counts as below any
        // positive recommendation in the level checks.
        return PlayerPrefs.GetInt(GunName + "Zoom", 0);
    }

    public void SetGunRange(int val)
    {
        PlayerPrefs.SetInt(GunName + "Range", val);
    }
    public int GetGunRange()
    {
        return PlayerPrefs.GetInt(GunName + "Range", 0);
    }

    public void SetGunStability(int val)
    {
        PlayerPrefs.SetInt(GunName + "Stability", val);
    }
    public int GetGunStability()
    {
        return PlayerPrefs.GetInt(GunName + "Stability", 0);
    }

    public void SetGunClipSize(int val)
    {
        PlayerPrefs.SetInt(GunName + "ClipSize", val);
    }
    public int GetGunClipSize()
    {
        return PlayerPrefs.GetInt(GunName + "ClipSize", 0);
    }
}
