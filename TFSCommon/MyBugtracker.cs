/*
 * Defines the three TFS connection checks that the base Bugtracker runs one step at a time: a
 * well-formed absolute collection URI, an authenticated connection, then the configured project
 * existing on that server.
 */
using System;
using Common;

namespace TFSCommon
{
    public class MyBugtracker : Bugtracker
    {
        public new TFSCommon.Settings.MySettingsManager Settings { get { return settings_ as TFSCommon.Settings.MySettingsManager; } }

        TFSProvider tfsp_ = null;
        
        public MyBugtracker(TFSCommon.Settings.MySettingsManager settings)
            : base(settings)
        {}

        protected override void SetSteps()
        {
            validation_steps_texts_ = new String[]
            {
                "Validating Server Address...",
                "Connecting to Server...",
                "Validating Project Name..."
            };
        }

        /// <summary>
        /// Steps must run in order, since step 2 uses the provider that step 1 creates; a false
        /// return fails the step, and any step index past 2 passes.
        /// </summary>
        protected override bool RunCurrentStep(int current_step)
        {
            if (0 == current_step)
            {
                if (!System.Uri.IsWellFormedUriString(Settings.CollectionUri, System.UriKind.Absolute))
                    return false;
            }
            else if (1 == current_step)
            {
                tfsp_ = new TFSProvider(Settings);
                tfsp_.Connect();
            }
            else if (2 == current_step)
            {
                if (!tfsp_.ProjectExists(Settings.Project)) return false;
            }

            return true;
        }

    }
}
