/*
 * ORM entity contract for one stock-in line: a bill code, the product's code, name, spec and unit,
 * a decimal price, a quantity, an operator and an entry time.
 */
using System;
using EAS.Data.ORM;

namespace ClassLibDemo.DAL.Interface
{
	public interface IProductIn : IEntity
	{
        int Idn { get; set; }
        string BillCode { get; set; }
        string Code { get; set; }
        string Name { get; set; }
        string Spec { get; set; }
        string Unit { get; set; }
        decimal Price { get; set; }
        int Number { get; set; }
        string Operator { get; set; }
        DateTime InTime { get; set; }
        int GetMaxNewIdn();
	}
}
