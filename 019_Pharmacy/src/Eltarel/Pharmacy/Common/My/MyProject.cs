namespace Eltarel.Pharmacy.Common.My
{
    using Microsoft.VisualBasic.Devices;

    /// <summary>
    /// The My.MyProject members the forms read: the computer (its keyboard state).
    /// </summary>
    internal static class MyProject
    {
        private static readonly Computer _computer = new Computer();

        internal static Computer Computer
        {
            get { return _computer; }
        }
    }
}
