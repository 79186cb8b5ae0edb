using System;

namespace Fensanix.Foundation.Diagnostics
{
    public interface ILog
    {
        void Debug(object message);

        void Error(object message, Exception exception);
    }
}
