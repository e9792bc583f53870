using System.Windows;

namespace Joins
{
    public partial class App : Application
    {
    }
}
