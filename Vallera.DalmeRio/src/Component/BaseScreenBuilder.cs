/*
 * Factory that ignores the class ID and always returns a new BaseScreen and a new
 * BaseScreenChecked, one fresh instance per call.
 */
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component 
{
    /// <summary>
    /// 底板元件建立工廠
    /// </summary>
    public class BaseScreenBuilder:ComponentBuilder
    {
        public BaseScreenBuilder()
        {
        }
        public override BaseComponent CreateComponent(string classID)
        {
            return new BaseScreen();
        }
        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new BaseScreenChecked();
        }
    }
}
