/*
 * Carries the outcome of a master pulse to Domain.Pulse subscribers: a success flag, the failure
 * reason, the current pulse interval in milliseconds, and the minimum client version the master
 * reported, which is null when the pulse failed.
 */
using System;



namespace SelvaVex.Director.Client.Model

{

    public class DomainPulseEventArgs : EventArgs

    {



        public DomainPulseEventArgs(bool succes, string reason, int pulseInterval, string minimumClientVersion)

        {

            Succes = succes;

            Reason = reason;

            PulseInterval = pulseInterval;

            MinimumClientVersion = minimumClientVersion;

        }





        public bool Succes { get; private set; }



        public string Reason { get; private set; }



        public int PulseInterval { get; private set; }



        public string MinimumClientVersion { get; private set; }





    }

}
