/*
 * ORM entity contract for one product record, with descriptive fields and two queries that return
 * maximum Idn values.
 */
using EAS.Data.ORM;

namespace ClassLibDemo.DAL.Interface
{
	public interface IProduct : IEntity
	{
        int GetMaxIdn();
        int GetMaxNewIdn();

        int Idn { get; set; }
        string Code { get; set; }
        string Name { get; set; }
        string Spec { get; set; }
        string Unit { get; set; }
        string Description { get; set; }
	}
}
