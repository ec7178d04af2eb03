/*
 * Callback type that takes one exception as its only argument.
 */
using System;

namespace PyrometerCommunication.Com
{
    public delegate void OnException(Exception ex);
}
