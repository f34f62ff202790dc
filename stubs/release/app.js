// Stand-in for the portable HTML release's app.js; it holds no app logic.
document.title = PRILEFEN_CONFIG.productName;
