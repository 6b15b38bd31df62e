/*
 * Declares DSKamatneStope as an empty class with no members.
 */
using DataEvvarenMain;
using System.Data.SqlClient;


namespace DataServiceFinancijsko
{
    class DSKamatneStope
    {
    }
}
