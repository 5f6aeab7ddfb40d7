using CISCheck;
using Microsoft.Maui.Controls;
using Xunit;

namespace Tests;

public class CISCheckTests
{
    private const char GS = (char)29;
    // Codes of the replacement's data file, scanned with the group separators dropped.
    public const string TobaccoCode = "0104600000000011215aBcDeF800512000093AbCd";
    /// <summary>
    /// Parses as 01 04600000000042, 21 Milk0000001, 93 Ab12 and 3103 000930, so two separators go
    /// back in.
    /// </summary>
    public const string MilkCode = "010460000000004221Milk000000193Ab123103000930";
    public const string UnknownCode = "010460000000009921Zz9999993Qq11";

    /// <summary>
    /// Each case gives a code, its identifiers as AI:value joined by |, and the raw code expected.
    /// A separator goes after each variable-length field that another field follows, and none after
    /// 01 or the last field. In the tobacco code, serial 5aBcDeF ends before 8005, and 120000 ends
    /// before 93.
    /// </summary>
    [Theory]
    [InlineData("010460000000002821TESTSERIAL00191EE0692dGVzdHRlc3R0ZXN0dGVzdHRlc3R0ZXN0dGVzdHRlc3Q=",
        "01:04600000000028|21:TESTSERIAL001|91:EE06|92:dGVzdHRlc3R0ZXN0dGVzdHRlc3R0ZXN0dGVzdHRlc3Q=",
        "010460000000002821TESTSERIAL001\u001d91EE06\u001d92dGVzdHRlc3R0ZXN0dGVzdHRlc3R0ZXN0dGVzdHRlc3Q=")]
    [InlineData(MilkCode, "01:04600000000042|21:Milk0000001|93:Ab12|3103:000930",
        "010460000000004221Milk0000001\u001d93Ab12\u001d3103000930")]
    [InlineData(TobaccoCode, "01:04600000000011|21:5aBcDeF|8005:120000|93:AbCd",
        "0104600000000011215aBcDeF\u001d8005120000\u001d93AbCd")]
    [InlineData("010460000000003521Alc777793Zz99", "01:04600000000035|21:Alc7777|93:Zz99",
        "010460000000003521Alc7777\u001d93Zz99")]
    [InlineData("010460000000005921Serial", "01:04600000000059|21:Serial", "010460000000005921Serial")]
    public void Parse_SplitsEachLayoutAndPutsBackTheSeparators(string code, string ais, string rawCode)
    {
        AIParseResult result = GS1CodeParser.Parse(code);

        Assert.True(result.success);
        Assert.Equal(ais, string.Join("|", result.AIList.Select(ai => ai.AI + ":" + ai.Text)));
        Assert.Equal(rawCode, result.rawCode);
    }

    /// <summary>
    /// Input that already holds separators, holds a space, or is no code at all is not parsed:
    /// success is false, no identifiers come back, and rawCode is the input, so GetCodeInfo sends
    /// it as it came.
    /// </summary>
    [Theory]
    [InlineData("010460000000003521Alc7777\u001d93Zz99")] // separators kept by the camera
    [InlineData("010460000000005921Ser ial")] // a space is no value character
    [InlineData("not a marking code")]
    public void Parse_PassesAnUnparsedCodeThroughUnchanged(string code)
    {
        AIParseResult result = GS1CodeParser.Parse(code);

        Assert.False(result.success);
        Assert.Empty(result.AIList);
        Assert.Equal(code, result.rawCode);
    }

    [Fact]
    public void Status_MapsKnownCodesAndFallsBackToUnknown()
    {
        // The status lookup is case-sensitive: RETIRED is known, while retired falls back to
        // UNKNOWN in black.
        CRPTStatuses.StatusDecorate retired = CRPTStatuses.Status("RETIRED");
        Assert.Equal(("RETIRED", "Выбыл из оборота. Продан", "#e03e2d"), (retired.Name, retired.Text, retired.WebColor));
        CRPTStatuses.StatusDecorate unknown = CRPTStatuses.Status("retired");
        Assert.Equal(("UNKNOWN", "Неизвестный статус", "#000000"), (unknown.Name, unknown.Text, unknown.WebColor));
    }

    [Fact]
    public void GroupName_NamesKnownGroupsAndFallsBackToUnknown()
    {
        // Group keys must match exactly; a different case or null gives the unknown-group name.
        Assert.Equal("Молочная продукция", CRPTGoodsGroups.GroupName("milk"));
        Assert.Equal("Неизвестная товарная группа", CRPTGoodsGroups.GroupName("Milk"));
        Assert.Equal("Неизвестная товарная группа", CRPTGoodsGroups.GroupName(null));
    }

    [Fact]
    public void ExciseInfo_DescribesKnownCodesAndGivesEmptyOtherwise()
    {
        // Only listed codes have a description; 451 and non-numeric text both give an empty
        // string, not null.
        Assert.Equal("Сигареты", CCExciseInfo.GetExciseInfo("450"));
        Assert.Equal("", CCExciseInfo.GetExciseInfo("451"));
        Assert.Equal("", CCExciseInfo.GetExciseInfo("abc"));
    }

    [Fact]
    public void GoodData_IsTheLastPresentGroupBlock()
    {
        // goodData is the last non-null group block: milk alone gives milk, milk plus autofluids
        // gives autofluids, and alcoholData does not count as a group block.
        Assert.Null(new CRPTResponse().goodData);
        var milk = new CRPTMilkData();
        Assert.Same(milk, new CRPTResponse { milkData = milk }.goodData);
        var autofluids = new CRPTAutofluidsData();
        Assert.Same(autofluids, new CRPTResponse { milkData = milk, autofluidsData = autofluids }.goodData);
        Assert.Null(new CRPTResponse { alcoholData = new CRPTAlcoholData() }.goodData);
    }

    [Fact]
    public void GetCodeInfo_ReadsTheServiceAnswerForAFoundCode()
    {
        _ = CheckServiceStandIn.Url;

        CRPTResponse cr = CCResponseWorkerMAUI.GetCodeInfo(TobaccoCode);

        Assert.True(cr.codeFounded);
        Assert.Equal(GS1CodeParser.Parse(TobaccoCode).rawCode, cr.code);
        Assert.Equal("Табачная продукция", cr.goodsgroupName);
        Assert.Equal("INTRODUCED", cr.goodData.status);
        Assert.Equal(13796, cr.catalogData[0].good_attrs[1].attr_id);
        // json keeps the raw response body beside the deserialized fields.
        Assert.Contains("\"codeFounded\":true", cr.json);
    }

    [Fact]
    public void GetCodeInfo_SaysNotFoundForAnUnknownCodeAndThrowsOnAnErrorStatus()
    {
        _ = CheckServiceStandIn.Url;

        CRPTResponse cr = CCResponseWorkerMAUI.GetCodeInfo(UnknownCode);
        Assert.False(cr.codeFounded);
        Assert.Null(cr.goodData);

        // The replacement refuses a request with no code (400).
        Assert.Throws<HttpRequestException>(() => CCResponseWorkerMAUI.GetCodeInfo(""));
    }

    [Fact]
    public void GenOutput_SaysNotFoundAndListsTheIdentifiers()
    {
        var layout = new VerticalStackLayout();

        // With cr null, GenOutput still lists the identifiers: the not-found label first, then a
        // name label and a value label for each identifier.
        CCResponseWorkerMAUI.GenOutput(null, layout, UnknownCode);

        Assert.Equal(new[] { "Код не найден в ГИС МТ", "GTIN", "04600000000099", "Серийный номер", "Zz99999",
            "Ключ проверки", "Qq11" }, layout.Children.Cast<Label>().Select(l => l.Text));
    }
}
