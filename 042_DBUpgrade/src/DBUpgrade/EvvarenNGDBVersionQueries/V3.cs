/*
 * Creates the Files table, which stores each file's content as Base64 text along with its names,
 * app and module codes, creator, notes and size.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V3
    {
        /// <summary>
        /// TEXTIMAGE_ON puts the varchar(max) Base64 data on PRIMARY. ID is an identity starting at
        /// 1, and Aktivan, CreatedDate and CreatedUser have no defaults, so every insert must
        /// supply them.
        /// </summary>
        public const string query =
            @"CREATE TABLE [dbo].[Files](
 [ID] [int] IDENTITY(1,1) NOT NULL,
 [FileName] [varchar](100) NOT NULL,
 [AppCode] [varchar](20) NOT NULL,
 [ModuleCode] [varchar](20) NOT NULL,
 [SourceName] [varchar](100) NOT NULL,
 [Base64] [varchar](max) NOT NULL,
 [CustomName] [varchar](50) NULL,
 [CreatedDate] [datetime] NOT NULL,
 [CreatedUser] [varchar](100) NOT NULL,
 [Notes] [varchar](255) NULL,
 [Size] [numeric](18, 5) NULL,
 [Aktivan] [bit] NOT NULL,
 CONSTRAINT [PK_Files] PRIMARY KEY CLUSTERED 
(
 [ID] ASC
)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]


";
    }
}
