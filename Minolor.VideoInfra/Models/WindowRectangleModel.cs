/*
 * Holds one rectangle as integer X, Y, Width and Height, each a change-notifying property with the
 * early-return setter. Nothing ties the four values together, so zero or negative sizes are stored
 * as given; all four start at 0.
 */
using Minolor.Common.Data.Model;
using System;

namespace Minolor.VideoInfra.Models
{
    #region WindowRectangleModel

    public class WindowRectangleModel : ModelBase<Int32>
    {
        #region Member Variables & Properties

        private Int32 _x;
        private Int32 _y;
        private Int32 _width;
        private Int32 _height;

        public Int32 Y
        {
            get { return _y; }
            set
            {
                if (_y == value)
                {
                    return;
                }

                _y = value;
                RaisedPropertyChanged(() => this.Y);
            }
        }

        public Int32 X
        {
            get { return _x; }
            set
            {
                if (_x == value)
                {
                    return;
                }

                _x = value;
                RaisedPropertyChanged(() => this.X);
            }
        }

        /// <summary>
        /// Example: setting Width to 1920 on a new instance stores it and notifies once; setting
        /// 1920 again does nothing.
        /// </summary>
        public Int32 Width
        {
            get { return _width; }
            set
            {
                if (_width == value)
                {
                    return;
                }

                _width = value;
                RaisedPropertyChanged(() => this.Width);
            }
        }

        /// <summary>
        /// Like Width, accepts 0 and negative values unchanged.
        /// </summary>
        public Int32 Height
        {
            get { return _height; }
            set
            {
                if (_height == value)
                {
                    return;
                }

                _height = value;
                RaisedPropertyChanged(() => this.Height);
            }
        }

        #endregion //Member Variables & Properties
    }

    #endregion //WindowRectangleModel
}
