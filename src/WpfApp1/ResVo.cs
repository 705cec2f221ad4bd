/*
 * Carries four double-valued scores: sentiment, confidence, and positive and negative
 * probabilities.
 */
namespace WpfApp1
{
    class ResVo
    {
        public double sentiment { get; set; }
        public double confidence { get; set; }
        public double positive_prob { get; set; }
        public double negative_prob { get; set; }
    }
}
