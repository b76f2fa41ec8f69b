/*
 * Callback that carries a network message text with an integer signal value.
 */
using System;

namespace ZenbeNia.Device.Net
{
    public delegate void NetworkMessageHandler(String message, int semaphore);
}
