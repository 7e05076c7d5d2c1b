// A plain stand-in for 3ds Max's ManagedServices.AppSDK: it only says which call 3ds Max got.
using System;

namespace ManagedServices
{
    public static class AppSDK
    {
        public static void DisableAccelerators()
        {
            Console.WriteLine("DisableAccelerators");
        }

        public static void EnableAccelerators()
        {
            Console.WriteLine("EnableAccelerators");
        }
    }
}
