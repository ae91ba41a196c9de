/*
 * Declares a delegate type for callbacks that take no arguments.
 */
namespace Shared.ServiceAccessLayer.BusinessServices.MobileAPI
{
    /// <summary>
    /// Any void method with no parameters fits this delegate.
    /// </summary>
    public delegate void NavigateToDelegate();
}
