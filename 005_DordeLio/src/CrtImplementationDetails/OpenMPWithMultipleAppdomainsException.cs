/*
 * Exception with no logic of its own; the protected serialization constructor lets it be rebuilt
 * when deserialized, as serializable exceptions require.
 */
using System;
using System.Runtime.Serialization;
namespace CrtImplementationDetails
{
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException: Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context): base(info, context)
        {
        }

        public OpenMPWithMultipleAppdomainsException()
        {
        }
    }
}
