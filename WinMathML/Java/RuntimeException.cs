/*
 * Wraps another exception as its inner cause under the fixed message "Runtime".
 */
using System;

namespace WinMathML.Java
{
    class RuntimeException:Exception
    {
        public RuntimeException(Exception e)
            : base("Runtime",e)
        {

        }
    }
}
