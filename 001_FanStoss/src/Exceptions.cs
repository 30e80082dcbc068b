/*
 * Declares the program's custom exception types. Each is a thin subclass of Exception that only
 * forwards its message to the base constructor. They differ by type alone, so callers can catch
 * one specific failure, such as a missing XML node or attribute, a full player pool or a lack of
 * money.
 */
using System;

namespace FanStoss
{
    class FullPlayerPoolException : Exception
    {
        public FullPlayerPoolException(string Message)
            : base(Message)
        { 
        }
    }

    class PlayerNotInPlayerPoolException : Exception
    {
        public PlayerNotInPlayerPoolException(string Message)
            : base(Message)
        {
        }
    }

    class XmlNodeNotFoundException : Exception
    {
        public XmlNodeNotFoundException(string Message)
            : base(Message)
        {
        }
    }

    class XmlAttributeNotFoundException : Exception
    {
        public XmlAttributeNotFoundException(string Message)
            : base(Message)
        {
        }
    }

    class UnknownGenderException : Exception
    {
        public UnknownGenderException(string Message)
            : base(Message)
        {
        }
    }

    class NotEnoughMoneyException : Exception
    {
        public NotEnoughMoneyException(string Message)
            : base(Message)
        {
        }
    }
}
