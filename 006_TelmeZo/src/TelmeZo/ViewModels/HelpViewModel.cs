/*
 * Loads the help topics shown on the help screen. InitAsync fetches the topic list from the
 * resolved help service, then requests each topic again one at a time to copy its sections onto
 * it. It publishes the filled list through HelpTopics in a single assignment. The arrow image is
 * created lazily and cached in a static field, so every instance shares it.
 */
using System.Collections.Generic;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using NGraphics;
using System.Threading.Tasks;
using System;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Enumerations;

namespace TelmeZo.ViewModels
{
    public class HelpViewModel : BaseViewModel
    {
        private List<HelpTopic> helpTopics;


        public List<HelpTopic> HelpTopics
        {
            get => helpTopics;
            private set => RaiseAndUpdate(ref helpTopics, value);
        }

        /// <summary>
        /// Static, so the SVG is resolved and rendered once and then reused by every HelpViewModel.
        /// </summary>
        private static IImage arrowImage;

        public HelpViewModel()
        {
            ScreenName = "Help";
            PixelScreenName = "help";
        }

        public IImage ArrowImage
        {
            get
            {
                // Built on first read at 10 by 16 absolute units; later reads return the cached
                // image.
                if (arrowImage == null)
                    arrowImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("ChevronRightIcon", 10, 16, UnitType.ABSOLUTE);
                return arrowImage;
            }
        }

        public string SelectedHelpTopicId { get; set; }

        public override async Task InitAsync()
        {
            var helpService = IoCContainer.Current.Resolve<IHelpService>();
            var helpTopicsTask = helpService.GetAllHelpTopicsAsync();
            await TaskRunner.RunSafe(helpTopicsTask);
            // The topic list is read only from a task that completed without fault; otherwise the
            // exception is written to the console and HelpTopics stays unchanged.
            if (helpTopicsTask.IsCompleted && !helpTopicsTask.IsFaulted)
            {
                var htResults = helpTopicsTask.Result;
                // Retrieve sections of help topics
                if(htResults!=null)
                {
                    foreach (var helpTopic in htResults)
                    {
                        // Each topic's detail is requested in turn, not in parallel; a failed or
                        // null detail leaves that topic without sections and does not stop the
                        // loop.
                        var helpTopicsSectionTask = helpService.GetHelpTopicAsync(helpTopic.Id);
                        await TaskRunner.RunSafe(helpTopicsSectionTask);
                        if (helpTopicsSectionTask.IsCompleted && !helpTopicsSectionTask.IsFaulted && helpTopicsSectionTask.Result != null)
                        {
                            helpTopic.Sections = helpTopicsSectionTask.Result.Sections;
                        }
                    }
                }
                // Assigned after the section loop, so listeners are notified once, with sections
                // already filled in.
                HelpTopics = htResults;
            }
            else
                Console.WriteLine(helpTopicsTask.Exception);
        }
    }
}
