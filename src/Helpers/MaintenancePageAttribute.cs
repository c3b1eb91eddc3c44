using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Talrenia.Common.EFCore;
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;
using Talrenia.Common.Models;
using Microsoft.Extensions.Logging;
using Talrenia.Common.Validation;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.EntityFrameworkCore.Metadata.Internal;
using Talrenia.Common.Helpers;

namespace Talrenia.Common.Helpers
{
    public class MaintenancePageAttribute : Attribute
    {
        /// <summary>
        /// Tab or menu that this item belongs on
        /// </summary>
        public string? Category { get; set; }

        /// <summary>
        /// Field Name
        /// </summary>
        public string? DisplayName { get; set; }

        /// <summary>
        /// Position of the item; nothing in this library sorts on it.
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// Indicate if the given maintenance item
        /// whether the maintenance item allow users
        /// to only modify it's description
        /// </summary>
        public bool OnlyEditDescription { get; set; }

        /// <summary>
        /// Declared non-null through default!, but no value is set unless given on the attribute.
        /// </summary>
        public string CodePage { get; set; } = default!;


        /// <summary>
        /// Nothing in this library reads this flag, so its effect lies with the code that reads the
        /// attribute.
        /// </summary>
        public bool Hidden { get ; set ; }
    }
}
