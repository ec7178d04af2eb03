using System;
using System.Collections.Generic;
using System.Drawing;

namespace DordeLio
{
    /// <summary>
    /// Turns a capture method into the endless image sequence the streaming server pulls from.
    /// </summary>
    public class MethodToIEnumerableImage
    {
        private readonly Func<Image> method;

        public MethodToIEnumerableImage(Func<Image> method)
        {
            this.method = method;
        }

        public IEnumerable<Image> Get()
        {
            while (true)
            {
                yield return method();
            }
        }
    }
}
