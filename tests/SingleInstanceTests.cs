/*
 * Checks that only one mdSINGLEINSTANCE at a time is first for a name, that Quit frees the name,
 * and that the parameterless constructor uses the calling assembly's product name.
 */
using System.Reflection;
using welnoTec.mdSINGLEINSTANCE;
using Xunit;

public class SingleInstanceTests
{
    [Fact]
    public void SecondInstanceOfANameIsNotFirstUntilTheFirstQuits()
    {
        string name = "welnoTec.Tests.SingleInstance";
        mdSINGLEINSTANCE first = new mdSINGLEINSTANCE(name);
        mdSINGLEINSTANCE second = new mdSINGLEINSTANCE(name);
        Assert.True(first.IsFirstInstance);
        Assert.False(second.IsFirstInstance);

        // Once the first holder quits, the next one for the name is first again.
        first.Quit();
        mdSINGLEINSTANCE third = new mdSINGLEINSTANCE(name);
        Assert.True(third.IsFirstInstance);
        third.Quit();
    }

    [Fact]
    public void DefaultNameIsTheCallingAssemblysProduct()
    {
        string product = typeof(SingleInstanceTests).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
        mdSINGLEINSTANCE byProduct = new mdSINGLEINSTANCE();
        Assert.True(byProduct.IsFirstInstance);
        Assert.False(new mdSINGLEINSTANCE(product).IsFirstInstance);
        byProduct.Quit();
    }
}
