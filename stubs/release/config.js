// Stand-in for the portable HTML release's config.js.
var PRILEFEN_CONFIG = { productName: "PrileFen Software 1.3.0" };
