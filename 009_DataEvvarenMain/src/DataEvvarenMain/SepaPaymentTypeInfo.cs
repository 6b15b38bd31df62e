/*
 * Payment-type lookup entity; NameExp joins Code and Name as "Code - Name" for display.
 */
using System.Data.Entity.Spatial;
namespace DataEvvarenMain;

public class SepaPaymentTypeInfo
{
	public string NameExp => this.Code + " - " + this.Name;

	public int Id { get; set; }
	public string Code { get; set; }
	public string Name { get; set; }
	public string Description { get; set; }
}
