/*
 * Defines row and result types for a case search view. ShowCaseSearchItem exposes case and party
 * data with Display attributes that set column titles or hide fields when columns are generated.
 * It turns raw values such as the date of birth, security flags and AKAs into display strings.
 * ShowCaseNameMatching shows a search-type value by name, and ShowCaseImageResult holds returned
 * document bytes with a check for a PDF header.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Landmark.Wpf.Client.Models
{
    public class ShowCaseSearchItem
    {
        [Display(AutoGenerateField = false)]
        public int CaseID { get; set; }
        [Display(Name = "Case Number")]
        public string CaseNumber { get; set; }
        [Display(Name = "Last Name")]
        public string LastName { get; set; }
        [Display(Name = "First Name")]
        public string FirstName { get; set; }
        [Display(Name = "Middle Name")]
        public string MiddleName { get; set; }
        [Display(Name = "Case Status")]
        public string CaseStatus { get; set; }
        [Display(Name = "DOB")]
        public string DOBString { get { return DOB.HasValue ? DOB.Value.ToShortDateString() : ""; } set { } }
        [Display(AutoGenerateField = false)]
        public DateTime? DOB { get; set; }
        [Display(Name = "Full Address")]
        public string FullAddress { get; set; }
        public string SSN { get; set; }
        public string Sex { get; set; }
        public string Race { get; set; }
        public string Security
        {
            get
            {
                // Set flags are listed in a fixed order, each by its string form joined with a
                // comma and space; with no flags set the result is an empty string.
                var s = new List<ShowCaseSecurity>();
                if (IsSealedCase) s.Add(ShowCaseSecurity.Sealed);
                if (IsNonPublicCase) s.Add(ShowCaseSecurity.NonPublic);
                if (IsExpungedCase) s.Add(ShowCaseSecurity.Expunged);
                if (IsJuvenileCase) s.Add(ShowCaseSecurity.Juvenile);
                if (IsAdoptionCase) s.Add(ShowCaseSecurity.Adoption);
                if (IsAbortionCase) s.Add(ShowCaseSecurity.Abortion);
                if (IsJimmyRyceCase) s.Add(ShowCaseSecurity.JimmyRyce);

                return string.Join(", ", s);
            }
            set
            {
            }
        }

        [Display(AutoGenerateField = false)]
        public bool IsSealedCase { private get; set; }
        [Display(AutoGenerateField = false)]
        public bool IsNonPublicCase { private get; set; }
        [Display(AutoGenerateField = false)]
        public bool IsExpungedCase { private get; set; }
        [Display(AutoGenerateField = false)]
        public bool IsJuvenileCase { private get; set; }
        [Display(AutoGenerateField = false)]
        public bool IsAdoptionCase { private get; set; }
        [Display(AutoGenerateField = false)]
        public bool IsAbortionCase { private get; set; }
        [Display(AutoGenerateField = false)]
        public bool IsJimmyRyceCase { private get; set; }
        [Display(AutoGenerateField = false)]
        public string PartyType { get; set; }
        public string DLNumber { get; set; }

        [Display(AutoGenerateField = false)]
        public string AKAs { get; set; }
        [Display(Name = "AKAs")]
        public string AKAsString
        {
            get
            {
                // A null AKAs value yields an empty string.
                if (AKAs != null)
                    return string.Join(Environment.NewLine, AKAs);
                else
                    return "";
            }
            set
            {
            }
        }
    }

    public class ShowCaseNameMatching
    {
        public ShowCaseSearchType Value { get; set; }
        /// <summary>
        /// Display mirrors the value's name for binding, and its setter discards input.
        /// </summary>
        public string Display { get { return Value.ToString(); } set { } }
    }

    public class ShowCaseImageResult
    {
        public byte[] DocumentData { get; set; }
        public Landmark.Wpf.Client.Helper.ServiceHelper.FileFormat FileFormat { get; set; }

        public string DocumentType { get; set; }

        public bool IsPDF()
        {
            if (DocumentData == null)
                return false;

            // The signature may start at any offset below 1024, so a few leading bytes before it
            // are tolerated; data shorter than the signature never matches.
            var pdfeader = new byte[] { 0x25, 0x50, 0x44, 0x46 };
            for (var i = 0; i < DocumentData.Length && i < 1024; i++)
            {
                if (DocumentData.Skip(i).Take(pdfeader.Length).SequenceEqual(pdfeader))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
