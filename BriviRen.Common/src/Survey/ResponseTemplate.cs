/*
 * Base control for a survey response. Its isCheck and GetResult throw NotSupportedException unless
 * a subclass overrides them.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BriviRen.Common.Survey
{
    public class ResponseTemplate : ContentControl
    {
        public virtual bool isCheck()
        {
            throw new NotSupportedException();
        }

        public virtual string GetResult()
        {
            throw new NotSupportedException();
        }
    }
}
