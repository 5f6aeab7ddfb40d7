/*
 * Keeps a fixed table of goods groups, each pairing a numeric ID with a short key and a Russian
 * description, and resolves a key to its description. GroupName rebuilds the table through
 * GoodsGroupsNames on each call and scans it, so no state is shared between calls.
 */
namespace CISCheck;

public static class CRPTGoodsGroups
{
   /// <summary>
   /// Returns a fresh list on each call, so a caller changing it affects no one else. IDs are not
   /// contiguous (7, 9 and 11 are absent), so an ID cannot serve as a list index.
   /// </summary>
   public static List<GoodGroup> GoodsGroupsNames()
   {
      return new List<GoodGroup>
      {
         new GoodGroup(0, "drugs", "Лекарственные средства"),
         new GoodGroup(1, "lp", "Предметы одежды, бельё постельное, столовое, туалетное и кухонное"),
         new GoodGroup(2, "shoes", "Обувные товары"),
         new GoodGroup(3, "tobacco", "Табачная продукция"),
         new GoodGroup(4, "perfumery", "Духи и туалетная вода"),
         new GoodGroup(5, "tires", "Шины и покрышки пневматические резиновые новые"),
         new GoodGroup(6, "electronics", "Фотокамеры (кроме кинокамер), фотовспышки и лампы-вспышки"),
         new GoodGroup(8, "milk", "Молочная продукция"),
         new GoodGroup(10, "wheelchairs", "Медицинские изделия"),
         new GoodGroup(13, "water", "Упакованная вода"),
         new GoodGroup(15, "beer", "Пиво, напитки, изготавливаемые на основе пива, слабоалкогольные напитки"),
         new GoodGroup(17, "bio", "Биологически активные добавки к пище"),
         new GoodGroup(19, "antiseptic", "Антисептики и дезинфицирующие средства"),
         new GoodGroup(22, "nabeer", "Безалкогольное пиво"),
         new GoodGroup(23, "softdrinks", "Соковая продукция и безалкогольные напитки"),
         new GoodGroup(32, "conserve", "Консервированная продукция"),
         new GoodGroup(33, "vegetableoil", "Растительные масла"),
         new GoodGroup(35, "chemistry", "Парфюмерные и косметические средства и бытовая химия"),
         new GoodGroup(37, "grocery", "Бакалейная продукция"),
         new GoodGroup(43, "autofluids", "Моторные масла")
      };
   }
   
   /// <summary>
   /// Compares the key with each Name using exact, case-sensitive string equality and keeps
   /// scanning after a match. "milk" yields the dairy description, while "Milk" or null keeps the
   /// unknown-group fallback text.
   /// </summary>
   public static string GroupName(string category)
   {
      var groups = GoodsGroupsNames();
      var name = "Неизвестная товарная группа";
      foreach (var group in groups)
      {
         if (group.Name == category)
         {
            name = group.Description;
         }
      }
      return name;
   }
   
   public struct GoodGroup
   {
      private int id;
      private string name;
      private string description;
      public int ID => id;
      public string Name => name;
      public string Description => description;
      
      public GoodGroup(int id, string name, string description)
      {
         this.id = id;
         this.name = name;
         this.description = description;
      }
   }
}
