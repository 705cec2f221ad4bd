/*
 * Pairs a text string with a list of ResVo score records.
 */
using System.Collections.Generic;

namespace WpfApp1
{
    class AnimotionVo
    {
        public string text { get; set; }
        public List<ResVo> resVo { get; set; }
    }
}
