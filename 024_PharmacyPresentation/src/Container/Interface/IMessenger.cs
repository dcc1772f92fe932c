/*
 * Defines a messenger that registers recipient callbacks by transmitter and recipient identifiers.
 * It removes them by identifiers, by callback or by recipient list, and it raises events from a
 * transmitter with a type and a payload.
 */
using System;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface IMessenger
    {
        void Subscribe<TClass>(Type transmitterType, string transmitterIdentifier, string recipientIdentifier, Action<TClass> methodToCall) where TClass : class;

        void Unsubscribe<TClass>(string transmitterIdentifier, string recipientIdentifier, Action<TClass> methodToCall) where TClass : class;

        /// <summary>
        /// Unlike the other generic overloads, this one puts no class constraint on TClass.
        /// </summary>
        void Unsubscribe<TClass>(string recipientIdentifier, Action<TClass> methodToCall);

        void Unsubscribe(string[] recipients);

        void Raise(string transmitterIdentifier, Type eventType, object eventToSend);

        void SaveRegistery();
    }
}
