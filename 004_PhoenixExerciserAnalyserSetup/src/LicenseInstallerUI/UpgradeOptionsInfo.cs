/*
 * Holds one redeemable license offer for display and selection: its feature name and display text,
 * the owning module and serial number, and an optional expiry date. Only IsSelected raises a
 * change notification, which keeps check boxes and selection state in step.
 */
using System;
using System.ComponentModel;

namespace PhoenixExerciserAnalyserSetup.LicenseInstallerUI
{
    public class UpgradeOptionsInfo : INotifyPropertyChanged
    {

        private bool mIsSelected;

        public string ModuleName { get; set; }

        public string UpgradeOption { get; set; }

        public string SerialNumber { get; set; }

        public string ShowData
        {
            get
            {
                // A non-null RelatedData is cast to DateTime and shown as month name and year;
                // otherwise the result is empty.
                if (RelatedData != null)
                    return ((DateTime)RelatedData).ToString("MMMM yyyy");
                else
                    return "";

            }
        }

        public string Description { get; set; }

        public Object RelatedData { get; set; }

        public bool IsSelected
        {
            get
            {
                return mIsSelected;
            }
            set
            {
                mIsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
