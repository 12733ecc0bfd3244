using System.Windows;
using System.Windows.Data;

namespace G90EVO.Help
{
    /// <summary>
    /// 数据绑定
    /// </summary>
    public static class BindingDataManager
    {
        /// <summary>
        /// 把 target 的 dp 绑定到 source 的 path
        /// </summary>
        public static void BindMouseLightData(object source, string path, DependencyObject target, DependencyProperty dp)
        {
            Binding binding = new Binding(path);
            binding.Source = source;
            BindingOperations.SetBinding(target, dp, binding);
        }
    }
}
