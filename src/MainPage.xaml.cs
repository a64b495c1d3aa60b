/*
 * Runs a debate timer: one main countdown, plus separate prep clocks for the affirmative and
 * negative sides. A DispatcherTimer started when the page loads ticks once a second. Speech
 * buttons load a length in minutes into min/sec and copy it to the displayed xmin/xsec. Prep
 * buttons do the same with that side's remaining prep, and while a prep clock is selected each
 * tick decrements both the display and that side's store. Start, Stop and Reset only flip or
 * restore this state. Speech lengths come from isolated storage in the constructor, go to Page1 in
 * a query string, and are applied and saved again in OnNavigatedTo.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Threading;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using System.IO.IsolatedStorage;



namespace Policy_Debate_Timer
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// xmin/xsec are the minutes and seconds shown and counted down; min/sec hold what the last
        /// selection loaded, so Reset can restore it.
        /// </summary>
        int xmin = 0;
        int xsec = 0;
        int min = 0;
        int sec = 0;

        /// <summary>
        /// Remaining prep for each side. It is kept across selections, so a team's prep carries
        /// over from one use to the next. Only the reset prep menu item or saving preferences
        /// refill it.
        /// </summary>
        int amin = 5;
        int asec = 0;
        int nmin = 5;
        int nsec = 0;
        /// <summary>
        /// Each selection handler sets both prep flags, and at most one is ever true. iscounting
        /// gates all decrementing in OnTick.
        /// </summary>
        bool iscounting = false;
        bool isaffprep = false;
        bool isnegprep = false;

        /// <summary>
        /// Speech lengths in whole minutes. These are defaults that the constructor replaces with
        /// stored values.
        /// </summary>
        int constructive = 8;
        int rebuttal = 5;
        int crossex = 3;
        int prep = 5;
        DispatcherTimer timer;
        IsolatedStorageSettings settings;

        // Constructor
        public MainPage()
        {
            InitializeComponent();
            
            Loaded += OnLoaded;
            settings = IsolatedStorageSettings.ApplicationSettings;
            // Keys missing from storage keep the field defaults, so a first launch uses 8, 5, 3
            // and 5 minutes.
            constructive = GetValueOrDefault("constructive", constructive);
            rebuttal = GetValueOrDefault("rebuttal", rebuttal);
            crossex = GetValueOrDefault("crossex", crossex);
            prep = GetValueOrDefault("prep", prep);
            this.ApplicationBar = new ApplicationBar();
            this.ApplicationBar.IsVisible = true;
            this.ApplicationBar.IsMenuEnabled = true;
            // add ApplicationBarIconButton.
            ApplicationBarIconButton b = new ApplicationBarIconButton(new Uri("play.png", UriKind.Relative));
            b.Text = "Start";
            b.Click += new EventHandler(start_Click);
            ApplicationBarIconButton p = new ApplicationBarIconButton(new Uri("pause.png", UriKind.Relative));
            p.Text = "Stop";
            p.Click += new EventHandler(stop_Click);
            ApplicationBarIconButton r = new ApplicationBarIconButton(new Uri("refresh.png", UriKind.Relative));
            r.Text = "Reset";
            r.Click += new EventHandler(reset_Click);

            this.ApplicationBar.Buttons.Add(b);
            this.ApplicationBar.Buttons.Add(p);
            this.ApplicationBar.Buttons.Add(r);
           
            // add ApplicationBarMenuItems
            ApplicationBarMenuItem prepmenu = new ApplicationBarMenuItem("reset prep");
            prepmenu.Click += new EventHandler(resetprep_Click);
            ApplicationBarMenuItem pref = new ApplicationBarMenuItem("preferences");
            pref.Click += new EventHandler(preferences_Click);

            this.ApplicationBar.MenuItems.Add(prepmenu);
            this.ApplicationBar.MenuItems.Add(pref);
        }
        /// <summary>
        /// Loads a WAV from the app package and plays it through XNA audio.
        /// FrameworkDispatcher.Update pumps the XNA dispatcher, which playback needs outside an XNA
        /// game loop.
        /// </summary>
        private void PlayNewFile(string media)
        {
            Stream stream = TitleContainer.OpenStream(media);

            SoundEffect effect = SoundEffect.FromStream(stream);
            stream.Close();

            FrameworkDispatcher.Update();
            effect.Play();
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the page comes back into view; the null check keeps a
            // single timer running.
            if (timer != null)
                return;
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += OnTick;
            timer.Start();
        }

        /// <summary>
        /// The timer runs for the life of the page. This method counts down only while iscounting
        /// is set, but it always refreshes the labels, so selections and resets show within a
        /// second.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            if (iscounting)
            {
                if (xsec > 0)
                {
                    xsec--;
                }
                else
                {
                    // Borrows a minute, so 2:00 becomes 1:59. At 0:00 the borrow is undone below:
                    // the alarm plays, counting stops and the display stays at 0:00.
                    xsec = 59;
                    if (xmin == 0)
                    {
                        PlayNewFile("timeup.wav");
                        iscounting = false;
                        xsec = 0;
                    }
                    else
                    {
                        xmin--;
                    }
                }
                // The selected side's prep drains in step with the display. Both were loaded from
                // the same values, so they reach zero on the same tick, after the main branch has
                // already played the alarm.
                if (isaffprep)
                {
                    if (asec > 0)
                    {
                        asec--;
                    }
                    else
                    {
                        asec = 59;
                        if (amin == 0)
                        {
                            iscounting = false;
                            asec = 0;
                        }
                        else
                        {
                            amin--;
                        }
                    }
                }
                if (isnegprep)
                {
                    if (nsec > 0)
                    {
                        nsec--;
                    }
                    else
                    {
                        nsec = 59;
                        if (nmin == 0)
                        {
                            iscounting = false;
                            nsec = 0;
                        }
                        else
                        {
                            nmin--;
                        }
                    }
                }
            }




            currenttimer.Text = string.Format("{0:D2}:{1:D2}", xmin, xsec);
            btnaffprep.Content = string.Format("Aff Prep ({0:D2}:{1:D2})", amin, asec);
            btnnegprep.Content = string.Format("Neg Prep ({0:D2}:{1:D2})", nmin, nsec);
        }

        private void start_Click(object sender, EventArgs e)
        {
            iscounting = true;
        }
        private void stop_Click(object sender, EventArgs e)
        {
            iscounting = false;
        }
        private void reset_Click(object sender, EventArgs e)
        {

            iscounting = false;
            // For a prep clock this restores the time left when it was selected, to the team's prep
            // as well, so that the two keep counting together.
            xmin = min;
            xsec = sec;
            if (isaffprep)
            {
                amin = min;
                asec = sec;
            }
            if (isnegprep)
            {
                nmin = min;
                nsec = sec;
            }
            currenttimer.Text = string.Format("{0:D2}:{1:D2}", xmin, xsec);
        }
        /// <summary>
        /// Refills both sides' prep to the configured prep minutes and shows that value with no
        /// side selected. Starting now counts a plain prep-length clock that drains neither team's
        /// store.
        /// </summary>
        private void resetprep_Click(object sender, EventArgs e)
        {
            iscounting = false;
            isaffprep = false;
            isnegprep = false;
            min = prep;
            sec = 0;
            xmin = min;
            xsec = sec;
            amin = prep;
            asec = 0;
            nmin = prep;
            nsec = 0;
            currenttimer.Text = string.Format("{0:D2}:{1:D2}", xmin, xsec);
        }
        private void preferences_Click(object sender, EventArgs e)
        {
            // Sends the four current lengths as one comma-separated value, for example
            // msg=8,5,3,5; Page1 reads them in this order.
            this.NavigationService.Navigate(new Uri("/Page1.xaml?msg=" + constructive + "," + rebuttal + "," + crossex + "," + prep, UriKind.RelativeOrAbsolute));
        }
        /// <summary>
        /// Replaces the four lengths without resetting any clock or writing to storage.
        /// </summary>
        public void setTimes(int c, int r, int cx, int p)
        {
            this.constructive = c;
            this.rebuttal = r;
            this.crossex = cx;
            this.prep = p;
        }
        private void btnconstructive_Click(object sender, RoutedEventArgs e)
        {
            iscounting = false;
            isaffprep = false;
            isnegprep = false;
            min = constructive;
            sec = 0;
            xmin = min;
            xsec = sec;
            currenttimer.Text = string.Format("{0:D2}:{1:D2}", xmin, xsec);
        }
        private void btnrebuttal_Click(object sender, RoutedEventArgs e)
        {
            iscounting = false;
            isaffprep = false;
            isnegprep = false;
            min = rebuttal;
            sec = 0;
            xmin = min;
            xsec = sec;
            currenttimer.Text = string.Format("{0:D2}:{1:D2}", xmin, xsec);
        }
        private void btncrossex_Click(object sender, RoutedEventArgs e)
        {
            iscounting = false;
            isaffprep = false;
            isnegprep = false;
            min = crossex;
            sec = 0;
            xmin = min;
            xsec = sec;
            currenttimer.Text = string.Format("{0:D2}:{1:D2}", xmin, xsec);
        }


        /// <summary>
        /// Loads this side's remaining prep rather than a fixed length, so a partly used prep
        /// resumes where it stopped.
        /// </summary>
        private void btnaffprep_Click(object sender, RoutedEventArgs e)
        {
            iscounting = false;
            isaffprep = true;
            isnegprep = false;
            min = amin;
            sec = asec;
            xmin = min;
            xsec = sec;
            currenttimer.Text = string.Format("{0:D2}:{1:D2}", xmin, xsec);
        }

        private void btnnegprep_Click(object sender, RoutedEventArgs e)
        {
            iscounting = false;
            isaffprep = false;
            isnegprep = true;
            min = nmin;
            sec = nsec;
            xmin = min;
            xsec = sec;
            currenttimer.Text = string.Format("{0:D2}:{1:D2}", xmin, xsec);
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            string msg = "";
            // Only Save on Page1 sends msg. Cancel, first launch and coming back to this address
            // skip this block, so clocks keep their state.
            if (NavigationContext.QueryString.TryGetValue("msg", out msg))
            {
                NavigationContext.QueryString.Remove("msg");
                // Values arrive in the order Page1 writes them: constructive, rebuttal, cross-ex,
                // prep. Applying them stops any clock, loads a constructive speech and refills
                // both prep clocks.
                string[] values = msg.Split(',');
                constructive = int.Parse(values[0]);
                rebuttal = int.Parse(values[1]);
                crossex = int.Parse(values[2]);
                prep = int.Parse(values[3]);
                iscounting = false;
                isaffprep = false;
                isnegprep = false;
                min = constructive;
                sec = 0;
                xmin = min;
                xsec = sec;
                amin = prep;
                asec = 0;
                nmin = prep;
                nsec = 0;
                currenttimer.Text = string.Format("{0:D2}:{1:D2}", xmin, xsec);
                // Saving here lets the new lengths survive a restart, because the constructor
                // reads them back under these same keys.
                AddOrUpdateValue("constructive", constructive);
                AddOrUpdateValue("rebuttal", rebuttal);
                AddOrUpdateValue("crossex", crossex);
                AddOrUpdateValue("prep", prep);
            }
        }
        /// <summary>
        /// Writes into the application settings dictionary and returns whether a write happened. A
        /// key not yet present is always added.
        /// </summary>
        public bool AddOrUpdateValue(string Key, Object value)
        {
            bool valueChanged = false;

            // If the key exists
            if (settings.Contains(Key))
            {
                // If the value has changed
                if (settings[Key] != value)
                {
                    // Store the new value
                    settings[Key] = value;
                    valueChanged = true;
                }
            }
            // Otherwise create the key.
            else
            {
                settings.Add(Key, value);
                valueChanged = true;
            }
            return valueChanged;
        }
        public int GetValueOrDefault(string Key, int defaultValue)
        {
            int value;

            // If the key exists, retrieve the value.
            if (settings.Contains(Key))
            {
                // Casts the stored object back to int. In this page, values are stored under these
                // keys only by AddOrUpdateValue, as ints.
                value = (int)settings[Key];
            }
            // Otherwise, use the default value.
            else
            {
                value = defaultValue;
            }

            return value;
        }
    }

}
