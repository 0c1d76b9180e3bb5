using DalFactory;
using Xunit;

namespace Suite.Tests
{
    // The data layer that the "DAL" setting (App.config) names: this assembly, as a caller hands in its own.
    public class SampleCode : IDal.ISampleCode { }

    public class CoursePackage : IDal.ICoursePackage { }

    public class DalFactoryTests
    {
        [Fact]
        public void DataAccessCreatesTheClassesTheSettingNames()
        {
            Assert.IsType<SampleCode>(DataAccess.CreateSampleCode());
            Assert.IsType<CoursePackage>(DataAccess.CreateCoursePackage());
        }
    }
}
