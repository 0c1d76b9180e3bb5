/*
 * Numbers returned by libBase.getSCORMVersion, except 2 (unknown).
 */
namespace BLL
{
    /// <summary>
    /// SCORM版本，与libBase.getSCORMVersion的返回值相同
    /// </summary>
    public enum SCORM_VER_T
    {
        SCORM_VER_1_1 = -1,
        SCORM_VER_1_2 = 0,
        SCORM_VER_2004 = 1
    }
}
