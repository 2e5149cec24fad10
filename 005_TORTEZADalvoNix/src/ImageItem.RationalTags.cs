/*
 * Turns raw GDI+ PropertyItem values for rational-typed EXIF and GPS tags into display strings and
 * stores them on an ImageItem. SetSRationalPropertyValue picks a getter by tag Id. Each getter
 * reads 32-bit numerator and denominator pairs from the byte array with BitConverter, then either
 * divides them in double precision or prints the raw fraction, sometimes adding units or labels.
 * Each method catches its own exceptions and logs them through m_objLogFile with CLASS_NAME and
 * the current method name; it then returns null, or its unchanged input, instead of throwing. The
 * string-keyed helpers at the end map EXIF code strings, such as light source and GPS reference
 * letters, to label constants and pass unmatched codes through unchanged.
 */
using System;
using System.Drawing.Imaging;
using System.Reflection;
using Logger;

namespace TORTEZA.DalvoNix
{
    public partial class ImageItem : GenericDocumentItem
    {
        // EXIF tags
        // See http://www.exif.org/Exif2-2.PDF
        // See GdiPlusImaging.h (\Microsoft SDKs\Windows\v6.0A\Include) for additional PropertyTagXXXX definitions.
        #region "Private Procedures"

        private void SetSRationalPropertyValue(PropertyItem property, ref ImageItem objImageItem)
        {
            // The Ids are distinct, so at most one branch runs and the order of the chain does not
            // change the result. An Id with no branch leaves objImageItem untouched. Most getters
            // catch their own exceptions and return null, so a malformed value is logged there and
            // null is assigned here; the chain does not stop. GPS destination latitude and
            // longitude reuse the same getters as the image's own position, so they are formatted
            // the same way.
            try
            {
                // See GdiPlusImaging.h
                #region "Signed/Unsigned Rational Exif Properties"

                if (property.Id == 0x829A) { objImageItem.ExposureTime = GetExposureTime(property.Value); }
                else if (property.Id == 0x829D) { objImageItem.FNumber = GetFNumber(property.Value); }
                else if (property.Id == 0x9102) { objImageItem.CompressedBitsPerPixel = GetCompressedBitsPerPixel(property.Value); }
                else if (property.Id == 0x9202) { objImageItem.Aperture = GetApertureValue(property.Value); }
                else if (property.Id == 0x9203) { objImageItem.Brightness = GetBrightnessValue(property.Value); }
                else if (property.Id == 0x9204) { objImageItem.ExposureBiasValue = GetExposureBiasValue(property.Value); }
                else if (property.Id == 0x9205) { objImageItem.MaxApertureValue = GetMaxApertureVal(property.Value); }
                else if (property.Id == 0x920A) { objImageItem.FocalLength = GetFocalLength(property.Value); }
                else if (property.Id == 0x0002) { objImageItem.GpsLatitude = GetGPSLatitude(property.Value); }
                else if (property.Id == 0x0004) { objImageItem.GPSLongitude = GetGPSLongitude(property.Value); }
                else if (property.Id == 0x0006) { objImageItem.GPSAltitude = GetGPSAltitude(property.Value); }
                else if (property.Id == 0x0007) { objImageItem.GPSTimeStamp = GetGPSTimeStamp(property.Value); }
                else if (property.Id == 0x000B) { objImageItem.GPSDOP = GetGPSDOP(property.Value); }
                else if (property.Id == 0x000D) { objImageItem.GPSSpeed = GetGPSSpeed(property.Value); }
                else if (property.Id == 0x000F) { objImageItem.GPSTrack = GetGPSTrack(property.Value); }
                else if (property.Id == 0x0011) { objImageItem.GPSImgDirection = GetGPSImgDirection(property.Value); }
                else if (property.Id == 0x0018) { objImageItem.GPSDestBearing = GetGPSDestBearing(property.Value); }
                else if (property.Id == 0x001A) { objImageItem.GPSDestDistance = GetGPSDestinationDistance(property.Value); }
                else if (property.Id == 0xA20E) { objImageItem.FocalPlaneXResolution = GetFocalPlaneXResolution(property.Value); }
                else if (property.Id == 0xA20F) { objImageItem.FocalPlaneYResolution = GetFocalPlaneYResolution(property.Value); }
                else if (property.Id == 0xA20B) { objImageItem.FlashEnergy = GetBeamCandlePowerSeconds(property.Value); }
                else if (property.Id == 0x9201) { objImageItem.ShutterSpeedValue = GetShutterSpeed(property.Value); }
                else if (property.Id == 0x9206) { objImageItem.SubjectDistance = GetSubjectDistance(property.Value); }
                else if (property.Id == 0x0014) { objImageItem.GPSDestLatitude = GetGPSLatitude(property.Value); }
                else if (property.Id == 0x0016) { objImageItem.GPSDestLongitude = GetGPSLongitude(property.Value); }
                else if (property.Id == 0x9215) { objImageItem.ExposureIndex = GetExposureIndex(property.Value); }

                #endregion
            }
            catch (Exception ex)
            {
                // This only sees exceptions raised outside the getters, such as reading
                // property.Id or property.Value or the ImageItem setters. When that happens the
                // property is simply left unset.
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }
            finally
            {
                property = null;
            }

        }

        /// <summary>
        /// Returns the single rational as a decimal string, or null when the array is null, empty,
        /// too short or otherwise fails to parse.
        /// </summary>
        private string GetExposureIndex(byte[] bytes)
        {
            string ExposureIndex = null;

            try
            {
                // This guard only covers null and empty input. An array of 1 to 7 bytes passes it,
                // makes BitConverter throw, and is logged below with null returned.
                if (bytes != null && bytes.Length > 0)
                {
                    // One rational: the numerator, then the denominator. The quotient is the
                    // index.
                    uint nume = BitConverter.ToUInt32(bytes, 0);
                    // Both halves are cast to double before dividing, so 1/3 becomes 0.333… rather
                    // than the integer result 0. A zero denominator gives Infinity or NaN text
                    // instead of an exception.
                    uint deno = BitConverter.ToUInt32(bytes, 4);
                    // Example: a numerator of 200 and a denominator of 1 give "200". The text uses
                    // the current culture's number format.
                    ExposureIndex = ((double)nume / (double)deno).ToString();
                }
            }

            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            return ExposureIndex;
        }

        /// <summary>
        /// Formats three consecutive rationals (degrees, minutes, seconds) as one string. It needs
        /// at least 24 bytes; a shorter or null array throws inside BitConverter, and the method
        /// returns null after logging.
        /// </summary>
        private string GetGPSDestinationLatitude(byte[] bytes)
        {
            string DestinationLatitude = null;

            try
            {
                // Each rational takes 8 bytes: numerator at offset n and denominator at n+4, for n
                // = 0, 8 and 16.
                uint degreesNume = BitConverter.ToUInt32(bytes, 0);
                uint degreesDeno = BitConverter.ToUInt32(bytes, 4);
                uint minutesNume = BitConverter.ToUInt32(bytes, 8);
                uint minutesDeno = BitConverter.ToUInt32(bytes, 12);
                uint secondsNume = BitConverter.ToUInt32(bytes, 16);
                uint secondsDeno = BitConverter.ToUInt32(bytes, 20);

                // Each part is divided in double precision, so fractional seconds such as 4632/100
                // keep their decimals.
                DestinationLatitude = ((double)degreesNume / (double)degreesDeno).ToString();
                DestinationLatitude = string.Format("{0}°", DestinationLatitude);

                object min = ((double)minutesNume / (double)minutesDeno).ToString();
                object sec = ((double)secondsNume / (double)secondsDeno).ToString();
                // Example: 40/1, 26/1 and 4632/100 produce "40° 26' 46.32". No seconds symbol is
                // added, and no hemisphere letter is added here.
                DestinationLatitude = DestinationLatitude + " " + min + "' " + sec;

                // A zero denominator in any part gives "0".
                if (DestinationLatitude.Contains(NAN)) DestinationLatitude = "0";
            }
            catch (Exception ex)
            {
                // No assignment happens before the BitConverter reads, so any exception caught
                // here leaves the result null.
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            return DestinationLatitude;
        }

		/// <summary>
		/// Divides one unsigned rational into a decimal string. Fewer than 8 bytes or a null array
		/// is logged and gives null.
		/// </summary>
		private string GetSubjectDistance(byte[] subjectDistBytes)
		{
			string SubjectDist = null;

			try
			{
				uint nume = BitConverter.ToUInt32(subjectDistBytes, 0);
				uint deno = BitConverter.ToUInt32(subjectDistBytes, 4);
				// Example: 350/100 gives "3.5". A zero denominator gives Infinity or NaN text
				// rather than throwing.
				SubjectDist = ((double)nume / (double)deno).ToString();
			}
			catch (Exception ex)
			{
				m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
			}
			finally
			{
				subjectDistBytes = null;
			}

			return SubjectDist;
		}


        /// <summary>
        /// Returns the signed rational as a decimal, wrapped as AV + " = " + value + " " + APEX.
        /// The result is null on a short or null array.
        /// </summary>
        private string GetShutterSpeed(byte[] ShutterBytes)
        {
            string ShutterSpeed = null;

            try
            {
                // Same 8-byte rational layout: the numerator comes first, then the denominator.
                // The value is signed, negative for exposures over one second.
                int nume = BitConverter.ToInt32(ShutterBytes, 0);
                int deno = BitConverter.ToInt32(ShutterBytes, 4);
                // Doubles are used so that fractional values survive; for example, 20/3 gives
                // 6.666…, not 6.
                ShutterSpeed = ((double)nume / (double)deno).ToString();  
              
                // Example: 7/1 gives AV + " = 7 " + APEX, with the constants' text in place of
                // their names.
                ShutterSpeed = AV + " = " + ShutterSpeed + " " + APEX;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }
            finally
            {
                ShutterBytes = null;
            }
            return ShutterSpeed;
        }

        /// <summary>
        /// Divides one unsigned rational into a decimal string, for example 15/10 gives "1.5". A
        /// short or null array gives null after logging.
        /// </summary>
        private string GetBeamCandlePowerSeconds(byte[] bytes)
        {
            string BeamCandlePowerSeconds = null;

            try
            {
                uint nume = BitConverter.ToUInt32(bytes, 0);
                uint deno = BitConverter.ToUInt32(bytes, 4);
                BeamCandlePowerSeconds = ((double)nume / (double)deno).ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            return BeamCandlePowerSeconds;
        }

        /// <summary>
        /// Handles the X resolution. It is the same routine as GetFocalPlaneYResolution and differs
        /// only in which property the caller assigns.
        /// </summary>
        private string GetFocalPlaneXResolution(byte[] bytes)
        {
            string Resolution = null;

            try
            {
                // A null or empty array returns null. Otherwise the one rational is divided out.
                if (bytes != null && bytes.Length > 0)
                {
                    uint nume = BitConverter.ToUInt32(bytes, 0);
                    uint deno = BitConverter.ToUInt32(bytes, 4);
                    // Example: 3000/1 gives "3000". An array of 1 to 7 bytes still passes the
                    // guard above, throws here, and gives null.
                    Resolution = ((double)nume / (double)deno).ToString();
                }
            }

            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }

            return Resolution;
        }

        /// <summary>
        /// Mirrors GetFocalPlaneXResolution for the Y resolution tag.
        /// </summary>
        private string GetFocalPlaneYResolution(byte[] bytes)
        {
            string Resolution = null;

            try
            {
                // A null or empty array returns null. Otherwise the one rational is divided out.
                if (bytes != null && bytes.Length > 0)
                {
                    uint nume = BitConverter.ToUInt32(bytes, 0);
                    uint deno = BitConverter.ToUInt32(bytes, 4);
                    // Example: 2000000/1000 gives "2000". A zero denominator gives Infinity or NaN
                    // text, not an exception.
                    Resolution = ((double)nume / (double)deno).ToString();
                }
            }

            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }

            return Resolution;
        }

        /// <summary>
        /// Unlike the dividing getters, this prints the raw fraction. A zero denominator therefore
        /// shows as "n / 0" rather than Infinity.
        /// </summary>
        private string GetGPSDestinationDistance(byte[] bytes)
        {
            string DestinationDistance = null;

            try
            {
                uint nume = BitConverter.ToUInt32(bytes, 0);
                uint deno = BitConverter.ToUInt32(bytes, 4);
                // Example: 1250/100 gives "1250 / 100", unreduced and undivided.
                DestinationDistance = nume + " / " + deno;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }

            return DestinationDistance;
        }

        /// <summary>
        /// Prints the single unsigned rational as "numerator / denominator" without dividing it.
        /// </summary>
        private string GetGPSDestBearing(byte[] bytes)
        {
            string DestinationBearing = null;

            try
            {
                uint nume = BitConverter.ToUInt32(bytes, 0);
                uint deno = BitConverter.ToUInt32(bytes, 4);
                // Example: 9000/100 gives "9000 / 100". Needs 8 bytes; otherwise null is returned
                // after logging.
                DestinationBearing = nume + " / " + deno;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }

            return DestinationBearing;
        }

        /// <summary>
        /// Prints the single rational as a raw fraction, in the same way as GetGPSDestBearing.
        /// </summary>
        private string GetGPSImgDirection(byte[] bytes)
        {
            string GpsImgDirection = null;

            try
            {
                uint nume = BitConverter.ToUInt32(bytes, 0);
                uint deno = BitConverter.ToUInt32(bytes, 4);
                // Example: 18050/100 gives "18050 / 100".
                GpsImgDirection = nume + " / " + deno;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }

            return GpsImgDirection;
        }

        /// <summary>
        /// Prints the single rational as a raw fraction. A null or short array is logged and gives
        /// null.
        /// </summary>
        private string GetGPSTrack(byte[] bytes)
        {
            string GpsTrack = null;

            try
            {
                uint nume = BitConverter.ToUInt32(bytes, 0);
                uint deno = BitConverter.ToUInt32(bytes, 4);
                GpsTrack = nume + " / " + deno;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }

            return GpsTrack;
        }

        /// <summary>
        /// Prints the single rational as a raw fraction. Unlike its neighbours it has no finally
        /// block, which makes no difference to the result.
        /// </summary>
        private string GetGPSSpeed(byte[] bytes)
        {
            string GpsSpeed = null;

            try
            {
                uint nume = BitConverter.ToUInt32(bytes, 0);
                uint deno = BitConverter.ToUInt32(bytes, 4);
                // Example: 0/1 for a stationary reading gives "0 / 1".
                GpsSpeed = nume + " / " + deno;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            return GpsSpeed;
        }

        /// <summary>
        /// Prints the single rational as a raw fraction, for example 15/10 gives "15 / 10".
        /// </summary>
        private string GetGPSDOP(byte[] bytes)
        {
            string Dop = null;

            try
            {
                uint nume = BitConverter.ToUInt32(bytes, 0);
                uint deno = BitConverter.ToUInt32(bytes, 4);
                Dop = nume + " / " + deno;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }


            return Dop;
        }

        private string GetGPSTimeStamp(byte[] bytes)
        {
            string timeStamp = null;

            try
            {

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            return timeStamp;
        }

        /// <summary>
        /// Prints the single unsigned rational as a raw fraction. No above or below sign is applied
        /// here.
        /// </summary>
        private string GetGPSAltitude(byte[] bytes)
        {
            string Altitude = null;

            try
            {
                uint nume = BitConverter.ToUInt32(bytes, 0);
                uint deno = BitConverter.ToUInt32(bytes, 4);
                // Example: 12345/100 gives "12345 / 100".
                Altitude = nume + " / " + deno;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }

            return Altitude;
        }

        /// <summary>
        /// Uses the same three-rational layout and formatting as GetGPSLatitude. It needs 24 bytes,
        /// and a shorter array gives null.
        /// </summary>
        private string GetGPSLongitude(byte[] bytes)
        {
            string Longitude = null;

            try
            {
                // The offsets 0, 8 and 16 start the degree, minute and second rationals; each
                // denominator follows 4 bytes later.
                uint degreesNume = BitConverter.ToUInt32(bytes, 0);
                uint degreesDeno = BitConverter.ToUInt32(bytes, 4);
                uint minutesNume = BitConverter.ToUInt32(bytes, 8);
                uint minutesDeno = BitConverter.ToUInt32(bytes, 12);
                uint secondsNume = BitConverter.ToUInt32(bytes, 16);
                uint secondsDeno = BitConverter.ToUInt32(bytes, 20);

                Longitude = ((double)degreesNume / (double)degreesDeno).ToString();
                Longitude = string.Format("{0}°", Longitude);

                object min = ((double)minutesNume / (double)minutesDeno).ToString();
                object sec = ((double)secondsNume / (double)secondsDeno).ToString();
                // Example: 73/1, 59/1 and 0/1 give "73° 59' 0". No east or west letter is added;
                // that comes from GetGPSLongitudeRef.
                Longitude = Longitude + " " + min + "' " + sec;

                // If any part's division produced text containing NAN, the whole coordinate
                // collapses to "0" instead of a partial string.
                if (Longitude.Contains(NAN)) Longitude = "0";
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }

            return Longitude;
        }

        /// <summary>
        /// Reads degrees, minutes and seconds as three unsigned rationals and builds a
        /// degree-minute-second string. The caller also uses it for the destination latitude tag.
        /// </summary>
        private string GetGPSLatitude(byte[] bytes)
        {
            string Latitude = null;

            try
            {
                uint degreesNume = BitConverter.ToUInt32(bytes, 0);
                uint degreesDeno = BitConverter.ToUInt32(bytes, 4);
                uint minutesNume = BitConverter.ToUInt32(bytes, 8);
                uint minutesDeno = BitConverter.ToUInt32(bytes, 12);
                uint secondsNume = BitConverter.ToUInt32(bytes, 16);
                uint secondsDeno = BitConverter.ToUInt32(bytes, 20);

                // Dividing in double keeps fractional degrees, for example 4050/100 gives "40.5".
                Latitude = ((double)degreesNume / (double)degreesDeno).ToString();
                Latitude = string.Format("{0}°", Latitude);

                object min = ((double)minutesNume / (double)minutesDeno).ToString();
                object sec = ((double)secondsNume / (double)secondsDeno).ToString();
                // Example: 51/1, 30/1 and 2610/100 give "51° 30' 26.1". The north or south letter
                // is handled separately by GetGPSLatitudeRef.
                Latitude = Latitude + " " + min + "' " + sec;

                // If any part's division produced text containing NAN, the whole coordinate is
                // replaced by "0" so a partial string is never returned.
                if (Latitude.Contains(NAN)) Latitude = "0";

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }

            return Latitude;
        }

        /// <summary>
        /// Produces both the divided value and the raw fraction in one string.
        /// </summary>
        private string GetFocalLength(byte[] bytes)
        {
            string FLength = null;

            try
            {
                uint nume = BitConverter.ToUInt32(bytes, 0);
                uint deno = BitConverter.ToUInt32(bytes, 4);
                FLength = ((double)nume / (double)deno).ToString();
                // Example: 50/1 gives "50 mm (50 / 1)"; 185/10 gives "18.5 mm (185 / 10)".
                FLength = FLength + " mm (" + nume + " / " + deno + ")";
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }

            return FLength;
        }

        /// <summary>
        /// Divides one unsigned rational and wraps it with the AV and APEX constants, in the same
        /// format as GetApertureValue.
        /// </summary>
        private string GetMaxApertureVal(byte[] bytes)
        {
			string MaxApertureVal = null;

            try
            {
                uint nume = BitConverter.ToUInt32(bytes, 0);
                uint deno = BitConverter.ToUInt32(bytes, 4);
                MaxApertureVal = ((double)nume / (double)deno).ToString();
                // Example: 30/10 gives AV + " = 3 " + APEX.
                MaxApertureVal = AV + " = " + MaxApertureVal + " " + APEX;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                bytes = null;
            }

            return MaxApertureVal;
        }

        /// <summary>
        /// Needs 8 bytes; a null or shorter array is logged and gives null.
        /// </summary>
        private string GetExposureBiasValue(byte[] exposureBias)
        {
            string ExposureBiasVal = null;

            try
            {
                // The raw fraction is shown without division. The value is signed, so a negative
                // bias keeps its minus sign.
                int nume = BitConverter.ToInt32(exposureBias, 0);
                int deno = BitConverter.ToInt32(exposureBias, 4);
				// Example: a numerator of -1 and a denominator of 3 give "-1 / 3"; reading the
				// value as unsigned would have shown 4294967295 instead.
				ExposureBiasVal = nume + " / " + deno;

            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            return ExposureBiasVal;
        }

        /// <summary>
        /// Prints the signed rational as a raw fraction without dividing it.
        /// </summary>
        private string GetBrightnessValue(byte[] brightnessBytes)
        {
            string brightnessValue = null;

            try
            {
                // The value is signed, so a dark photo's fraction shows its minus sign.
                int nume = BitConverter.ToInt32(brightnessBytes, 0);
                int deno = BitConverter.ToInt32(brightnessBytes, 4);
                // Example: -50 and 100 give "-50 / 100". A short or null array gives null after
                // logging.
                brightnessValue = nume + " / " + deno;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                brightnessBytes = null;
            }

            return brightnessValue;
        }

        /// <summary>
        /// Divides one unsigned rational in double precision and wraps it with the AV and APEX
        /// constants.
        /// </summary>
        private string GetApertureValue(byte[] apertureBytes)
        {
			string apertureValue = null;

            try
            {
                uint nume = BitConverter.ToUInt32(apertureBytes, 0);
                uint deno = BitConverter.ToUInt32(apertureBytes, 4);
                apertureValue = ((double)nume / (double)deno).ToString();
                // Example: 4/1 gives AV + " = 4 " + APEX, and 297/100 gives AV + " = 2.97 " +
                // APEX.
                apertureValue = AV + " = " + apertureValue + " " + APEX;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                apertureBytes = null;
            }

            return apertureValue;
        }

        /// <summary>
        /// Prints the raw fraction, for example 4/1 gives "4 / 1". A null or short array gives
        /// null.
        /// </summary>
        private string GetCompressedBitsPerPixel(byte[] compressedBits)
        {
            string bitPerPixel = null;

            try
            {
                uint nume = BitConverter.ToUInt32(compressedBits, 0);
                uint deno = BitConverter.ToUInt32(compressedBits, 4);
                bitPerPixel = nume + " / " + deno;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                compressedBits = null;
            }

            return bitPerPixel;
        }

        /// <summary>
        /// Builds a string that shows both the divided value and the raw fraction.
        /// </summary>
        private string GetFNumber(byte[] fNumberBytes)
        {
            string FNumber = null;

            try
            {
                uint nume = BitConverter.ToUInt32(fNumberBytes, 0);
                uint deno = BitConverter.ToUInt32(fNumberBytes, 4);
                FNumber = ((double)nume / (double)deno).ToString();
                // Example: 28/10 gives "f / 2.8 (28 / 10)". The decimal separator follows the
                // current culture.
                FNumber = "f / " + FNumber + " (" + nume + " / " + deno + ")";
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                fNumberBytes = null;
            }

            return FNumber;
        }

        /// <summary>
        /// Keeps the fraction undivided, which suits short exposures.
        /// </summary>
        private string GetExposureTime(byte[] exposureBytes)
        {
            string ExposureTime = null;

            try
            {
                uint nume = BitConverter.ToUInt32(exposureBytes, 0);
                uint deno = BitConverter.ToUInt32(exposureBytes, 4);
                // Example: 1/250 gives "1 / 250"; 10/1 gives "10 / 1".
                ExposureTime = nume + " / " + deno;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            finally
            {
                exposureBytes = null;
            }

            return ExposureTime;
        }

        /// <summary>
        /// Maps "0" to NORMAL_PROCESS and "1" to CUSTOM_PROCESS. Any other string, including null,
        /// is returned unchanged.
        /// </summary>
        private string GetCustomRenderedString(string RenderedString)
        {
			string strRenderedString = RenderedString;
            try
            {
                // Switching on a null string matches no case and does not throw, so null input
                // returns null.
                switch(RenderedString)
				{
					case "0":
						strRenderedString = NORMAL_PROCESS;
						break;

					case "1":
						strRenderedString = CUSTOM_PROCESS;
						break;
				}
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            return strRenderedString;
        }


        /// <summary>
        /// Maps a numeric light-source code, given as text, to a label. Unlisted codes such as "5"
        /// or "16" are returned as they came in.
        /// </summary>
        private string GetExifLightSource(string LightSource)
        {
            string Source = LightSource;

            try
            {
                // Matching is on exact strings, so "01" or " 1" match no case and are returned
                // unchanged.
                switch (LightSource)
                {

                    case "0":
                        // This case returns a literal string rather than a label constant like the
                        // other cases.
                        Source = "Unknown"; //Unknown light source
                        break;

                    case "1":
                        Source = DAYLIGHT;
                        break;

                    case "2":
                        Source = FLUORESCENT;
                        break;

                    case "3":
                        Source = TUNGSTEN;
                        break;

                    case "4":
                        Source = FLASH;
                        break;

                    case "9":
                        Source = FINE_WEATHER;
                        break;

                    case "10":
                        Source = CLOUDY_WEATHER;
                        break;

                    case "11":
                        Source = SHADE;
                        break;

                    case "12":
                        Source = DAYLIGHT_FLORESCENT_D5700_7100K;
                        break;

                    case "13":
                        Source = DAY_WHITE_FLUORESCENT_N4600_5400K;
                        break;

                    case "14":
                        Source = COOL_WHITE_FLUORESCENT_W3900_4500K;
                        break;

                    case "15":
                        Source = WHITE_FLUORESCENT_WW3200_3700K;
                        break;

                    case "17":
                        Source = STANDARD_LIGHT_A;
                        break;

                    case "18":
                        Source = STANDARD_LIGHT_B;
                        break;

                    case "19":
                        Source = STANDARD_LIGHT_C;
                        break;

                    case "20":
                        Source = D55;
                        break;

                    case "21":
                        Source = D65;
                        break;

                    case "22":
                        Source = D75;
                        break;

                    case "23":
                        Source = D50;
                        break;

                    case "24":
                        Source = ISO_STUDIO_TUNGSTEN;
                        break;

                    case "255":
                        Source = OTHER_LIGHT_SOURCE;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            return Source;
        }


        /// <summary>
        /// Returns the specified Latitude Reference.
        /// </summary>
        private string GetGPSLatitudeRef(string LatitudeRef)
        {
            // Starts as the input, so any value other than the two matched letters is returned
            // unchanged.
            string latitudeReference = LatitudeRef;

            try
            {
                

                // Matching is case-sensitive: only upper-case "N" and "S" are mapped, and "n" or
                // null pass through.
                switch (LatitudeRef)
                {
                    case "N":
                        latitudeReference = NORTH_LATITUDE;
                        break;
                    case "S":
                        latitudeReference = SOUTH_LATITUDE;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);
            }

            return latitudeReference;
        }

        /// <summary>
        /// Returns the specified Longitude reference.
        /// </summary>
        private string GetGPSLongitudeRef(string LongitudeRef)
        {
            // Starts as the input, so an unmatched or null reference is returned unchanged.
            string LongitudeReference = LongitudeRef;

            try
            {
                // Only upper-case "E" and "W" are mapped; any other string is left as it is.
                switch (LongitudeRef)
                {
                    case "E":
                        LongitudeReference = EAST_LONGITUDE;
                        break;
                    case "W":
                        LongitudeReference = WEST_LONGITUDE;
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError(CLASS_NAME, MethodInfo.GetCurrentMethod().Name, ex);

            }

            return LongitudeReference;
        }

        #endregion
    }
}
