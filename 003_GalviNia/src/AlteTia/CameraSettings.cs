/*
 * Holds a serializable set of camera settings: mostly strings, plus two integer white-balance
 * shifts and a timestamp. It raises PropertyChanged whenever a setter really changes a value.
 * Every property setter goes through SetProperty, which compares the old and new value and only
 * stores and notifies when they differ. CopyFrom pulls values from another instance through those
 * same setters, so listeners get one notification for each field that differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace AlteTia
{
    [DataContract]
    public class CameraSettings : INotifyPropertyChanged
    {
        #region Equals and GetHashCode implementation
        public override bool Equals(object obj)
        {
            // base here is object, so equality is reference identity: two separate instances with
            // identical settings compare unequal, and the hash code matches that.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion


        /// <summary>
        /// cs must not be null; the first read would throw a NullReferenceException. Assignments go
        /// through the public setters, so unchanged values raise no event.
        /// </summary>
        public void CopyFrom(CameraSettings cs, bool includeDateTime = false)
        {
            AFMode = cs.AFMode;
            AEMode = cs.AEMode;
            ColorSpace = cs.ColorSpace;
            ColorTone = cs.ColorTone;
            Compression = cs.Compression;
            Contrast = cs.Contrast;
            // With the default false, this instance keeps its own DateTime while every other value
            // comes from cs.
            if (includeDateTime)
                DateTime = cs.DateTime;
            ImageFormat = cs.ImageFormat;
            SerialNumber = cs.SerialNumber;
            ImageQuality = cs.ImageQuality;
            ISO = cs.ISO;
            PictureStyle = cs.PictureStyle;
            Saturation = cs.Saturation;
            Sharpness = cs.Sharpness;
            ShutterSpeed = cs.ShutterSpeed;
            Aperture = cs.Aperture;
            WBShiftAB = cs.WBShiftAB;
            WBShiftGM = cs.WBShiftGM;
            WhiteBalance = cs.WhiteBalance;
        }

        /// <summary>
        /// Backing fields, written only through SetProperty so that every change raises a
        /// notification.
        /// </summary>
        string afMode;
        string aeMode;
        string colorSpace;
        string colorTone;
        string compression;
        int wbShiftAB;
        int wbShiftGM;
        /// <summary>
        /// Holds DateTime.MinValue until a value is assigned, and ints start at 0, so a fresh
        /// instance's first assignment of those defaults raises nothing.
        /// </summary>
        DateTime dateTime;
        string contrast;
        string imageFormat;
        string serialNumber;
        string imageQuality;
        string iso;
        string pictureStyle;
        string saturation;
        string sharpness;
        string shutterSpeed;
        string aperture;
        string whiteBalance;

        /// <summary>
        /// DataMember on the property makes DataContractSerializer read and write through the
        /// accessor. A freshly deserialized object has no subscribers yet, so setter notifications
        /// during deserialization go nowhere.
        /// </summary>
        [DataMember]
        public string AFMode
        {
            get => afMode;

            set { SetProperty(ref afMode, value, "AFMode"); }
        }

        [DataMember]
        public string AEMode
        {
            get => aeMode;

            set { SetProperty(ref aeMode, value, "AEMode"); }
        }

        [DataMember]
        public string ColorSpace
        {
            get => colorSpace;

            set { SetProperty(ref colorSpace, value, "ColorSpace"); }
        }

        [DataMember]
        public string ColorTone
        {
            get => colorTone;

            set { SetProperty(ref colorTone, value, "ColorTone"); }
        }

        [DataMember]
        public string Compression
        {
            get => compression;

            set { SetProperty(ref compression, value, "Compression"); }
        }

        [DataMember]
        public string Contrast
        {
            get => contrast;

            set { SetProperty(ref contrast, value, "Contrast"); }
        }

        [DataMember]
        public DateTime DateTime
        {
            get => dateTime;

            set { SetProperty(ref dateTime, value, "DateTime"); }
        }

        [DataMember]
        public string ImageFormat
        {
            get => imageFormat;

            set { SetProperty(ref imageFormat, value, "ImageFormat"); }
        }

        [DataMember]
        public string SerialNumber
        {
            get => serialNumber;

            set { SetProperty(ref serialNumber, value, "SerialNumber"); }
        }

        [DataMember]
        public string ImageQuality
        {
            get => imageQuality;

            set { SetProperty(ref imageQuality, value, "ImageQuality"); }
        }

        [DataMember]
        public string ISO
        {
            get => iso;

            set { SetProperty(ref iso, value, "ISO"); }
        }

        [DataMember]
        public string PictureStyle
        {
            get => pictureStyle;

            set { SetProperty(ref pictureStyle, value, "PictureStyle"); }
        }

        [DataMember]
        public string Saturation
        {
            get => saturation;

            set { SetProperty(ref saturation, value, "Saturation"); }
        }

        [DataMember]
        public string Sharpness
        {
            get => sharpness;

            set { SetProperty(ref sharpness, value, "Sharpness"); }
        }

        [DataMember]
        public string ShutterSpeed
        {
            get => shutterSpeed;

            set { SetProperty(ref shutterSpeed, value, "ShutterSpeed"); }
        }

        [DataMember]
        public string Aperture
        {
            get => aperture;

            set { SetProperty(ref aperture, value, "Aperture"); }
        }

        [DataMember]
        public int WBShiftAB
        {
            get => wbShiftAB;

            set { SetProperty(ref wbShiftAB, value, "WBShiftAB"); }
        }

        [DataMember]
        public int WBShiftGM
        {
            get => wbShiftGM;

            set { SetProperty(ref wbShiftGM, value, "WBShiftGM"); }
        }

        [DataMember]
        public string WhiteBalance
        {
            get => whiteBalance;

            set { SetProperty(ref whiteBalance, value, "WhiteBalance"); }
        }

        /// <summary>
        /// Returns true whatever the fields hold, and is not a DataMember, so it is neither
        /// serialized nor notified.
        /// </summary>
        public bool Valid => true;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the default equality comparer: for strings that is ordinal and case-sensitive, so
        /// setting ISO from "100" to "100" returns early, while "Auto" to "AUTO" stores the value
        /// and notifies. Null to null also counts as equal.
        /// </summary>
        void SetProperty<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;

            field = value;

            // Copying the delegate to a local keeps the null check and the invocation on the same
            // value, even if another thread unsubscribes in between.
            var handler = this.PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
