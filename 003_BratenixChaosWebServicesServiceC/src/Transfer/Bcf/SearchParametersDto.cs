/*
 * Holds search input: node ids, an expression, a long filter flag and a comments switch; Nodes
 * stays null until assigned.
 */
using System.Collections.Generic;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Bcf
{
    public class SearchParametersDto
    {
        public SearchParametersDto()
        {
        }

        public List<long> Nodes { get; set; }
        public string SearchExpression { get; set; }
        public long FilterFlag { get; set; }
        public bool IncludeComments { get; set; }
    }
}
