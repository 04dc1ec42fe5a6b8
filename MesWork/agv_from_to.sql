-- The AGV move table that AgvRead reads on MySQL/MariaDB: the first row by aid is the current move.
CREATE TABLE IF NOT EXISTS agv_from_to (
  aid INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  from_loc VARCHAR(50) NOT NULL,
  to_loc VARCHAR(50) NOT NULL,
  start_run TINYINT NOT NULL DEFAULT 0,
  update_time DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP ON UPDATE CURRENT_TIMESTAMP
);
