/*
 * Models a code-check JSON reply for System.Text.Json, with scalar fields at top level, one
 * nullable object per goods group, and optional sale point, resolve, catalog and alcohol sections.
 * Two computed properties sit on top. goodsgroupName turns category into a description through
 * CRPTGoodsGroups. goodData returns whichever group object was filled, typed as the shared
 * CRPTGoodData base. Neither value is cached; both are recomputed on every read.
 */
using System.Text.Json.Serialization;

namespace CISCheck;

public class CRPTResponse
{
    /// <summary>
    /// A public field with no JSON attribute. Under default System.Text.Json options fields are
    /// neither read nor written, so deserializing leaves it null and it has to be assigned
    /// separately.
    /// </summary>
    public string json;
    
    [JsonPropertyName("id")]
    public long id { get; set; }
    [JsonPropertyName("codeFounded")] 
    public bool codeFounded { get; set; }
    [JsonPropertyName("checkResult")] 
    public bool checkResult { get; set; }
    [JsonPropertyName("code")] 
    public string code { get; set; }
    [JsonPropertyName("checkDate")] 
    public long checkDate { get; set; }
    [JsonPropertyName("category")] 
    public string category { get; set; }
    /// <summary>
    /// Nullable like the other nested objects, so a reply without this key leaves it null and
    /// readers must check before use.
    /// </summary>
    [JsonPropertyName("salePointData")] 
    public CRPTSalePointData? salePointData { get; set; }
    [JsonPropertyName("cost")] 
    public long cost { get; set; }
    [JsonPropertyName("productName")] 
    public string productName { get; set; }
    [JsonPropertyName("producerName")] 
    public string producerName { get; set; }
    [JsonPropertyName("status")] 
    public string status { get; set; }
    [JsonPropertyName("warning")] 
    public string warning { get; set; }
    [JsonPropertyName("codeResolveData")] 
    public CRPTCodeResolveData? codeResolveData { get; set; }
    /// <summary>
    /// Null when the key is absent, but an empty JSON array gives an empty list, so both cases need
    /// handling.
    /// </summary>
    [JsonPropertyName("catalogData")] 
    public List<CRPTCatalogDataItem>? catalogData { get; set; }
    /// <summary>
    /// Not part of goodData: when it is present the status is the top-level status.
    /// </summary>
    [JsonPropertyName("alcoholData")] 
    public CRPTAlcoholData? alcoholData { get; set; }
    
    /// <summary>
    /// Returns the unknown-group text when category is null or is not one of the known keys,
    /// because GroupName only accepts exact matches.
    /// </summary>
    public string goodsgroupName
    {
        get
        {
           return CRPTGoodsGroups.GroupName(category);
        }
    }

    /// <summary>
    /// Tests every group property in a fixed order, and each non-null one overwrites the previous
    /// pick, so the last non-null one wins. If milkData and autofluidsData were both set,
    /// autofluidsData is returned. When none is set, the result is null. Callers get the base type
    /// and must cast to reach subtype members such as prVetDocument or receiptDate.
    /// </summary>
    public CRPTGoodData? goodData
    {
        get
        {
            CRPTGoodData? goodData = null;
            if (milkData != null)
            {
                goodData = milkData;
            }
            if (softdrinksData != null)
            {
                goodData = softdrinksData;
            }
            if (waterData != null)
            {
                goodData = waterData;
            }
            if (lpData != null)
            {
                goodData = lpData;
            }
            if (perfumeryData != null)
            {
                goodData = perfumeryData;
            }
            if (tobaccoData != null)
            {
                goodData = tobaccoData;
            }
            if (drugsData != null)
            {
                goodData = drugsData;
            }
            if (shoesData != null)
            {
                goodData = shoesData;
            }
            if (tiresData != null)
            {
                goodData = tiresData;
            }
            if (beerData != null)
            {
                goodData = beerData;
            }
            if (conserveData != null)
            {
                goodData = conserveData;
            }
            if (electronicsData != null)
            {
                goodData = electronicsData;
            }
            if (wheelchairsData != null)
            {
                goodData = wheelchairsData;
            }
            if (bioData != null)
            {
                goodData = bioData;
            }
            if (groceryData != null)
            {
                goodData = groceryData;
            }
            if (nabeerData != null)
            {
                goodData = nabeerData;
            }
            if (antisepticData != null)
            {
                goodData = antisepticData;
            }
            if (chemistryData != null)
            {
                goodData = chemistryData;
            }
            if (vegetableoilData != null)
            {
                goodData = vegetableoilData;
            }
            if (autofluidsData != null)
            {
                goodData = autofluidsData;
            }
            return goodData;
        }
    }
    //товарные группы
    [JsonPropertyName("milkData")] 
    public CRPTMilkData? milkData { get; set; }
    [JsonPropertyName("softdrinksData")] 
    public CRPTSoftDrinksData? softdrinksData { get; set; }
    /// <summary>
    /// Shares the CRPTSoftDrinksData type with softdrinksData, so goodData's result cannot tell
    /// them apart by type. waterData is checked later and wins when both are present.
    /// </summary>
    [JsonPropertyName("waterData")] 
    public CRPTSoftDrinksData? waterData { get; set; }
    [JsonPropertyName("lpData")] 
    public CRPTLPData? lpData { get; set; }
    [JsonPropertyName("perfumeryData")] 
    public CRPTPerfumeryData? perfumeryData { get; set; }
    [JsonPropertyName("tobaccoData")] 
    public CRPTTobaccoData? tobaccoData { get; set; }
    [JsonPropertyName("drugsData")] 
    public CRPTDrugsData? drugsData { get; set; }
    [JsonPropertyName("shoesData")] 
    public CRPTShoesData? shoesData { get; set; }
    [JsonPropertyName("tiresData")] 
    public CRPTTiresData? tiresData { get; set; }
    [JsonPropertyName("beerData")] 
    public CRPTBeerData? beerData { get; set; }
    [JsonPropertyName("conserveData")] 
    public CRPTConserveData? conserveData { get; set; }
    [JsonPropertyName("electronicsData")] 
    public CRPTElectronicsData? electronicsData { get; set; }
    [JsonPropertyName("wheelchairsData")] 
    public CRPTWheelChairsData? wheelchairsData { get; set; }
    [JsonPropertyName("bioData")] 
    public CRPTBioData? bioData { get; set; }
    [JsonPropertyName("groceryData")] 
    public CRPTGroceryData? groceryData { get; set; }
    [JsonPropertyName("nabeerData")] 
    public CRPTNabeerData? nabeerData { get; set; }
    [JsonPropertyName("antisepticData")] 
    public CRPTAntisepticData? antisepticData { get; set; }
    [JsonPropertyName("chemistryData")] 
    public CRPTChemistryData? chemistryData { get; set; }
    [JsonPropertyName("vegetableoilData")] 
    public CRPTVegetableoilData? vegetableoilData { get; set; }
    [JsonPropertyName("autofluidsData")] 
    public CRPTAutofluidsData? autofluidsData { get; set; }
}
