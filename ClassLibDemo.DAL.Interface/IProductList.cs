/*
 * Product table contract: description updates by code and unit, loads filtered by an Idn range,
 * code or unit, and a delete by Idn range and unit; every method returns void.
 */
using EAS.Data.ORM;

namespace ClassLibDemo.DAL.Interface
{
	public interface IProductList : ITable
	{
        void UpdateProductDescription(string code, string unit, string desc);
        void UpdateProductDescription2(string code, string unit, string desc);
        void GetProductListByIDN(int iStart, int iEnd);
        void GetProductListByCode1(string code);
        void GetProductListByCode2(string code);
        void GetProductListByIDNAndCode(int iStart, int iEnd, string code);
        void GetProductListByUnit(string unit);
        void GetProductListByIDNOrCodeUnit(int iStart, int iEnd, string code, string unit);
        void DeleteProduct(int iStart, int iEnd, string unit); 
	}
}
