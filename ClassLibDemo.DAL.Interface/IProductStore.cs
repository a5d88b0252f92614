/*
 * ORM entity contract for one stock record: product code, name, spec and unit, a decimal price, a
 * quantity and a maximum-Idn query.
 */
using EAS.Data.ORM;

namespace ClassLibDemo.DAL.Interface
{
    public interface IProductStore : IEntity
    {
        int GetMaxNewIdn();

        int Idn { get; set; }
        string Code { get; set; }
        string Name { get; set; }
        string Spec { get; set; }
        string Unit { get; set; }
        decimal Price { get; set; }
        int Number { get; set; }
    }
}
