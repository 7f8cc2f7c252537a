/*
 * Implements IPerformer with methods that each throw InvalidOperationException, so calls for
 * native notification, video availability, GetVideoVC or the SDK version string cannot succeed
 * through this class.
 */
using System;


namespace Pokkt
{
    public class IOSPerformer : IPerformer
    {

        public IOSPerformer()
        {  
        }

        public void NotifyNative(string operation, string param)
        {
            throw new InvalidOperationException("Method not implemented!");
        }

        public bool IsVideoAvailable()
        {
            throw new InvalidOperationException("Method not implemented!");
        }

        public float GetVideoVC()
        {
            throw new InvalidOperationException("Method not implemented!");
        }

        public string GetPokktSDKVersion()
        {
            throw new InvalidOperationException("Method not implemented!");
        }

    }
}
