namespace CISCheck;

// No fields of their own; each exists so its group's block deserializes into a distinct type.

public class CRPTBeerData: CRPTGoodData
{
}
public class CRPTConserveData: CRPTGoodData
{
}
public class CRPTElectronicsData: CRPTGoodData
{
}
public class CRPTBioData: CRPTGoodData
{
}
public class CRPTAntisepticData: CRPTGoodData
{
}
public class CRPTChemistryData: CRPTGoodData
{
}
public class CRPTAutofluidsData: CRPTGoodData
{
}
