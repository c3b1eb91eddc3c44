/*
 * Tests that ChainedServiceLocator answers from its own entries first and falls back to the
 * wrapped IServiceProvider for everything else.
 */
using System.ComponentModel.Design;
using Talrenia.Common.DependencyInjection;

namespace Talrenia.Common.Tests.DependencyInjection;

public class ChainedServiceLocatorTests
{
    [Fact]
    public void LocalServicesWin_OthersFallThrough_CloneCopiesEntries()
    {
        var baseProvider = new ServiceContainer();
        baseProvider.AddService(typeof(string), "base");
        baseProvider.AddService(typeof(Uri), new Uri("http://localhost/"));

        var locator = new ChainedServiceLocator(baseProvider);
        locator.Add("local");
        // Registered under IFormattable, the interface type, rather than the runtime type of the
        // int.
        locator.Add<IFormattable>(42);
        locator.Add(typeof(Version), new Version(1, 2));

        Assert.Equal("local", locator.GetService(typeof(string)));
        Assert.Equal(42, locator.GetService(typeof(IFormattable)));
        Assert.Equal(new Uri("http://localhost/"), locator.GetService(typeof(Uri)));
        // A type known to neither layer gives null, and adding a second local string throws
        // ArgumentException.
        Assert.Null(locator.GetService(typeof(Guid)));
        Assert.Throws<ArgumentException>(() => locator.Add("again"));

        // The clone sees the original's entries and its base provider, but adding a Guid to the
        // clone leaves the original without one.
        var clone = (ChainedServiceLocator)locator.Clone();
        clone.Add(typeof(Guid), Guid.Empty);
        Assert.Equal(new Version(1, 2), clone.GetService(typeof(Version)));
        Assert.Equal(new Uri("http://localhost/"), clone.GetService(typeof(Uri)));
        Assert.Null(locator.GetService(typeof(Guid)));
    }
}
