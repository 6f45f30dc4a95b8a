// Stand-in for Prism 4, written from this project's callers: the XAML namespace Prism 4 declared, so that
// XAML can say xmlns:prism="http://www.codeplex.com/prism" as well as clr-namespace:...;assembly=Microsoft.Practices.Prism.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.codeplex.com/prism", "Microsoft.Practices.Prism.Regions")]
[assembly: XmlnsDefinition("http://www.codeplex.com/prism", "Microsoft.Practices.Prism.Commands")]
