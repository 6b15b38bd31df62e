/*
 * Holds one SQL script as a string. It adds nullable int columns JedMjere_Id and PoreznaStopa_Id
 * to Artikal, then foreign keys to JedinicaMjere and PoreznaStopa Id. The statements are separated
 * only by line breaks.
 */
namespace DBUpgrade
{
    static class eRaSenderQueries
    {
        public static string V2Query = "alter table artikal add JedMjere_Id int null\r\n            alter table artikal add PoreznaStopa_Id int null\r\n\r\n  ALTER TABLE[dbo].[Artikal]\r\n        WITH CHECK ADD CONSTRAINT[FK_Artikal_JedMjere] FOREIGN KEY([JedMjere_Id])\r\n                                REFERENCES[dbo].[JedinicaMjere] ([Id])\r\nALTER TABLE[dbo].[Artikal]\r\n        WITH CHECK ADD CONSTRAINT[FK_Artikal_PorezneStope] FOREIGN KEY([PoreznaStopa_Id])\r\n                                REFERENCES[dbo].[PoreznaStopa] ([Id])";
    }
}
