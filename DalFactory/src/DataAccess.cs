/*
 * Loads the data-access implementation named by the DAL app setting through reflection, creating a
 * class from that assembly and casting it to the matching IDal interface.
 */
using System;
using System.Reflection;
using System.Configuration;

namespace DalFactory
{
    /// <summary>
    /// 抽象工厂模式加载工厂
    /// </summary>
    public class DataAccess
    {
        public DataAccess() { }

        /// <summary>
        /// Read once when the type initializes, so a missing DAL key fails before any factory
        /// method runs.
        /// </summary>
        private static readonly string dalAssembly = ConfigurationManager.AppSettings["DAL"].Trim();

        /// <summary>
        /// 创建SampleCode数据层接口。
        /// </summary>
        public static IDal.ISampleCode CreateSampleCode()
        {
            try
            {
                string className = dalAssembly + ".SampleCode";
                // For example, DAL "X" gives type "X.SampleCode"; CreateInstance returns null if
                // no such type exists.
                return (IDal.ISampleCode)Assembly.Load(dalAssembly).CreateInstance(className);
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception type and stack are not.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 创建CoursePackage数据层接口。
        /// </summary>
        public static IDal.ICoursePackage CreateCoursePackage()
        {
            try
            {
                string className = dalAssembly + ".CoursePackage";
                return (IDal.ICoursePackage)Assembly.Load(dalAssembly).CreateInstance(className);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
