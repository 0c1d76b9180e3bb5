namespace IDal
{
    /// <summary>
    /// SampleCode数据层接口：由"DAL"设置所指的数据层程序集实现。
    /// </summary>
    public interface ISampleCode
    {
    }

    /// <summary>
    /// CoursePackage数据层接口：由"DAL"设置所指的数据层程序集实现。
    /// </summary>
    public interface ICoursePackage
    {
    }
}
