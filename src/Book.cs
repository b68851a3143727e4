/*
 * Serializable record of one book that other code reads and changes: catalog and contract data,
 * stock and order counters, sales and royalty tallies, profit, advertising parameters and
 * per-period sales tables. It has no methods, so every rule about these values lives in the code
 * that changes them. Fields marked HideInInspector stay public and are still saved by Unity, but
 * do not show in the Inspector.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

 
[Serializable]
public class Book
{
    public string Name;
    public string EnglishName;
    public string ChineseName;
    /// <summary>
    /// Hidden fields like this one hold runtime state, and a new Book takes the initializers
    /// written here, so it starts uncontracted and not printing.
    /// </summary>
    [HideInInspector]
    public bool contracted=false;
    [HideInInspector]
    public bool printing=false;
    [HideInInspector]
    public int Fame;
    [HideInInspector]
    public int releaseDay = 0;
    [HideInInspector]
    public int howManyDayPassed = 0;
    [HideInInspector]
    public string genreStr;
    public int requiredFame;
    public int requiredFameStage;
    /// <summary>
    /// An unset genre is Novel, the enum's first value, because enum fields default to zero.
    /// </summary>
    public BookGenre genre;
    public int pageNum;
    public bool hardCover = false;
    public int bookLevel = 1; 
    /// <summary>
    /// Likewise this defaults to mono when not set.
    /// </summary>
    public ColorType color;
    [HideInInspector]
    public string colorStr;
    public Texture2D coverImage;
    public bool foreignBook = false;
    [HideInInspector]
    public int foreignSales=0;
    public int contractFee;
    [HideInInspector]
    public int contractFeeRemaining;
    [HideInInspector]
    public int paidRoyalty = 0;
    public string translator;
    public string authorStr;
    public string translatorEng;
    public string authorStrEng;
    [HideInInspector]
    public Author author = null;
    public int price;
    public int averagePrice;
    [HideInInspector]
    public int startOrder;
    [HideInInspector]
    public int orderStage = 1;
    public int salesStage = 1;
    public int contentIndex = 0;
    [HideInInspector]
    public int translationIndex = 0;
    [HideInInspector]
    public int coverDesignIndex = 0; 
    [HideInInspector]
    public  int bodyDesignIndex = 0; 
    public string summary;
    [HideInInspector]
    public bool reported = false;
    public int serialNum = 0;
    [HideInInspector]
    public int isbn=0;
    [HideInInspector]
    public bool specialized = false;
    [HideInInspector]
    public int publisherStock=0;
    [HideInInspector]
    public int storeStock = 0;
    [HideInInspector]
    public bool reorderNow=false;
    [HideInInspector]
    public int reorderNum;
    [HideInInspector]
    public int orderDaily=0;
    [HideInInspector]
    public int orderLeft = 0;
    /// <summary>
    /// Every new Book begins with 70 here, unlike the zero defaults around it.
    /// </summary>
    [HideInInspector]
    public int supplyRatio = 70;
    [HideInInspector]
    public int pubRecOrder = 0;
    [HideInInspector]
    public int dealedAmount = 0;
    [HideInInspector]
    public bool delayed = false;
    [HideInInspector]
    public int delayedDay = 0;
    [HideInInspector]
    public bool orderDealed = false;
    [HideInInspector]
    public bool partDelivered = false;
    [HideInInspector]
    public bool partDelDayCheck=false;
    [HideInInspector]
    public bool autoDealOrder=false;
    [HideInInspector]
    public int autoAmtForCost;


    /// <summary>
    /// The sales counters from here on all start at zero for a new Book.
    /// </summary>
    [HideInInspector]
    public int salesVolDaily = 0;
    [HideInInspector]
    public int salesVol = 0;
    [HideInInspector]
    public int salesVolDailyPub=0;
    [HideInInspector]
    public int salesVolPubMonth = 0;
    [HideInInspector]
    public int salesVolBSMonth = 0;
    [HideInInspector]
    public int highSalesVolMonth=0;
    [HideInInspector]
    public int salesVolPub = 0;
    [HideInInspector]
    public int salesVolForRoyalty = 0;
    [HideInInspector]
    public int salesVolRoyRec = 0;
    [HideInInspector]
    public int royalRemain1Stage=0;
    [HideInInspector]
    public int royalRemain2Stage = 0; 
    [HideInInspector]
    public int royalRemain3Stage = 0;
    public int stage2Point;
    public int stage3Point;

    /// <summary>
    /// Declared long, so this total can go past the int range used by the other counters.
    /// </summary>
    [HideInInspector]
    public long profitPub = 0;
    [HideInInspector]
    public int realPrice;
    [HideInInspector]
    public int supplyPrice; 
    [HideInInspector]
    public bool firstOrder=false;
    //Advertisement
    [HideInInspector]
    public bool advertised = false;
    [HideInInspector]
    public int adsNums=0;
    [HideInInspector]
    public int adsDay;
    /// <summary>
    /// Holds one of the six AdsType values, and is inc, the first value, when unassigned.
    /// </summary>
    public AdsType adType;
    public float adsIndex;
    [HideInInspector]
    public float maxAdsIndex;
    [HideInInspector]
    public float minimumAds; 
    public float startAdsIndex;
    [HideInInspector]
    public float nochanAds;
    [HideInInspector]
    public float naturalAdsLimit;
    [HideInInspector]
    public float increaseAmt;
    [HideInInspector]
    public float adsIndexIncByCard;
    [HideInInspector]
    public int totalIndex;
    [HideInInspector]
    public int totIndexIncByCard;




    [HideInInspector]
    public int specialIndex;
    [HideInInspector]
    public bool cbool1;

    /// <summary>
    /// Keys and values are both int. Unity's built-in serializer skips Dictionary fields, so it
    /// neither shows these six tables in the Inspector nor saves them with the object.
    /// </summary>
    public Dictionary<int, int> DailySales = new Dictionary<int, int>();
    public Dictionary<int, int> WeeklySales = new Dictionary<int, int>();
    public Dictionary<int, int> MonthlySales = new Dictionary<int, int>();
    public Dictionary<int, int> DailySalesBS = new Dictionary<int, int>();
    public Dictionary<int, int> WeeklySalesBS = new Dictionary<int, int>();
    public Dictionary<int, int> MonthlySalesBS = new Dictionary<int, int>();
}

public enum AdsType { inc, dec, incdec, decinc, rand, nochan }

// These values index Classes.colorString* and Classes.Genre*, so the order must stay the same.
public enum ColorType { mono, twoColor, fullColor }

/// <summary>
/// Twenty-five genres, numbered by declaration order from Novel as 0 to ComputerIT as 24.
/// </summary>
public enum BookGenre
{
    Novel, PoetryEssay, CulturalScience, EconomyAdministration, SocialScience, NaturalScience,
    Technology, HistoryCulture, SelfEducation, Children, MiddleStudy, ArtPublicCulture, Travel,
    HomeLiving, HobbySports, Magazine, Dictionary, Cartoon, ForeignLanguage, Textbook, Government,
    University, Cook, Health, ComputerIT
}
